using System;
using System.Runtime.InteropServices;
using Matrox.PowerDesk.Escapes.Structures;

namespace Matrox.PowerDesk.Escapes
{
   // **************************************************************************
   // SetMonitorAdjustDestinationsAttributes
   // **************************************************************************
   /// <summary>
   /// Modify the current MonitorAdjust destination attributes of one destination using the SetFeatureDestinationsAttributes escape.
   /// </summary>
   /// <remarks>
   /// Quadro products under Windows 2000/XP only.
   /// </remarks>
   public class SetMonitorAdjustDestinationsAttributes
   {
      /// <value>
      /// Set whether any customizations are in use on this destination.
      /// </value>
      public const int ATTRIBID_DEST_ADJUST_MONITOR_CUSTUMIZATIONINUSE      = 1;
      /// <value>
      /// Set this destination's refresh rate.
      /// </value>
      public const int ATTRIBID_DEST_ADJUST_MONITOR_REFRESH                 = 2;
      /// <value>
      /// Set whether the current destination mode is customized.
      /// </value>
      public const int ATTRIBID_DEST_ADJUST_MONITOR_CURRENTMODECUSTOMIZED   = 4;
      /// <value>
      /// Inquire whether windows pruning is in effect for the current frame buffer.
      /// </value>
      public const int ATTRIBID_DEST_ADJUST_MONITOR_OUTSIDEWINDOWSPRUNING   = 8;
      /// <value>
      /// Set to any of the MONITOR_CUSTOMIZATIONCOMMAND_* values to perform various custom tasks. If successful, then the CompletionTasks also have this flag set (meaning the the operation was successful).
      /// </value>
      public const int ATTRIBID_DEST_ADJUST_MONITOR_CUSTOMIZATIONCOMMAND    = 16;
      /// <value>
      /// Set to any of the MONITOR_IMAGECOMMAND_* values to perform various scaling or shift tasks.
      /// </value>
      public const int ATTRIBID_DEST_ADJUST_MONITOR_IMAGECOMMAND            = 32;

      /// <value>
      /// No command.
      /// </value>
      public const int MONITOR_CUSTOMIZATIONCOMMAND_NONE          = 0;
      /// <value>
      /// Save customization.
      /// </value>
      public const int MONITOR_CUSTOMIZATIONCOMMAND_SAVE          = 1;
      /// <value>
      /// Delete customization.
      /// </value>
      public const int MONITOR_CUSTOMIZATIONCOMMAND_DELETE        = 2;
      /// <value>
      /// Restore customization.
      /// </value>
      public const int MONITOR_CUSTOMIZATIONCOMMAND_RESTORE       = 3;
      /// <value>
      /// Reset customization.
      /// </value>
      public const int MONITOR_CUSTOMIZATIONCOMMAND_RESET         = 4;
      /// <value>
      /// Save "snapshot" customization to the registry which does NOT reset PosAdjX, PosAdjY, PixelToCore, FSWidth and FSHeight to NULL_RELATIVE_VALUE before doing the save.
      /// </value>
      public const int MONITOR_CUSTOMIZATIONCOMMAND_SAVE_SNAPSHOT = 5;
      /// <value>
      /// Immediately restore the "snapshot" customization (saved using SAVE_SNAPSHOT) live without caching it anywhere, including in the RAM and the registry.
      /// </value>
      public const int MONITOR_CUSTOMIZATIONCOMMAND_RESTORE_SNAPSHOT = 6;

      /// <value>
      /// No operation on image.
      /// </value>
      public const int MONITOR_IMAGECOMMAND_NOOP        = 0;
      /// <value>
      /// Shift Left
      /// </value>
      public const int MONITOR_IMAGECOMMAND_MOVELEFT    = 1;
      /// <value>
      /// Shift Right
      /// </value>
      public const int MONITOR_IMAGECOMMAND_MOVERIGHT   = 2;
      /// <value>
      /// Shift Up
      /// </value>
      public const int MONITOR_IMAGECOMMAND_MOVEUP      = 3;
      /// <value>
      /// Shift Down
      /// </value>
      public const int MONITOR_IMAGECOMMAND_MOVEDOWN    = 4;
      /// <value>
      /// Shrink horz
      /// </value>
      public const int MONITOR_IMAGECOMMAND_SHRINKHORZ  = 5;
      /// <value>
      /// Expand horz
      /// </value>
      public const int MONITOR_IMAGECOMMAND_EXPANDHORZ  = 6;
      /// <value>
      /// Shrink vert
      /// </value>
      public const int MONITOR_IMAGECOMMAND_SHRINKVERT  = 7;
      /// <value>
      /// Expand vert
      /// </value>
      public const int MONITOR_IMAGECOMMAND_EXPANDVERT  = 8;

      private SetFeatureDestinationsAttributes mpoAttributes;

      /// <summary>
      /// Constructor.
      /// </summary>
      /// <param name="psAttachedDisplayName">The display name of any Win32 attached display associated with this adapter, primary if null.</param>
      /// <param name="hFeature">A non-zero handle to the feature.</param>
      /// <param name="fDestinations">Destinations that this escape will use (bit field).</param>
      public SetMonitorAdjustDestinationsAttributes(string psAttachedDisplayName, uint hFeature, int fDestinations)
      {
         // fDestinations is a bit field of target destinations.
         mpoAttributes = new SetFeatureDestinationsAttributes(psAttachedDisplayName, hFeature, fDestinations);
      }
      /// <summary>
      /// Identifies the attributes set to test.
      /// Output from Call(), regardless of the value of lpoFeature.
      /// </summary>
      /// <returns>
      /// A bool value. This function can return one of these values.<br />
      /// true: The function was successful.<br />
      /// false: The function was unsuccessful.<br />
      /// When the function returns false, the programmer must verify whether the adapter is present,
      /// satisfies the minimum software and hardware requirements, or if the library has been correctly initialized.
      /// </returns>
      [return: MarshalAsAttribute(UnmanagedType.U1)]
      public bool Test()
      {
         // Test uses every lAttributes bit set so far.
         return mpoAttributes.Test();
      }
      /// <summary>
      /// Identifies the attributes set to reset.
      /// Output from Call(), regardless of the value of lpoFeature.
      /// </summary>
      /// <returns>
      /// A bool value. This function can return one of these values.<br />
      /// true: The function was successful.<br />
      /// false: The function was unsuccessful.<br />
      /// When the function returns false, the programmer must verify whether the adapter is present,
      /// satisfies the minimum software and hardware requirements, or if the library has been correctly initialized.
      /// </returns>
      [return: MarshalAsAttribute(UnmanagedType.U1)]
      public bool Reset()
      {
         // Reset uses the same accumulated flags as Test and Apply.
         return mpoAttributes.Reset();
      }
      /// <summary>
      /// Identifies the attributes set to apply.
      /// Output from Call(), regardless of the value of lpoFeature.
      /// </summary>
      /// <returns>
      /// A bool value. This function can return one of these values.<br />
      /// true: The function was successful.<br />
      /// false: The function was unsuccessful.<br />
      /// When the function returns false, the programmer must verify whether the adapter is present,
      /// satisfies the minimum software and hardware requirements, or if the library has been correctly initialized.
      /// </returns>
      [return: MarshalAsAttribute(UnmanagedType.U1)]
      public bool Apply()
      {
         // For a customization command, success is signalled by bit 16 appearing in
         // CompletionTasks.
         return mpoAttributes.Apply();
      }
      /// <summary>
      /// An array to hold the completion tasks of the destinations (a CompletionTasksValue enum for each destination)
      /// A CompletionTasksValue can have one or more bit fields set. This array is sized "[MAX_DESTINATIONS] and can handle up to MAX_DESTINATIONS destinations.
      /// Only the first lDestinationCount elements will be meaningful.<br />
      /// 
      /// Output from Call().
      /// </summary>
      public Array CompletionTasks
      {
         // Only the leading entries are meaningful. Check each one for the CUSTOMIZATIONCOMMAND
         // bit after a command.
         get { return mpoAttributes.CompletionTasks; }
      }
      /// <summary>
      /// The attributes that were applied are returned.
      /// </summary>
      public unsafe int AppliedAttributes
      {
         // Compare this with the bits that were set to see what the driver accepted.
         get { return mpoAttributes.mpoOut->lAppliedAttributes; }
      }
      /// <summary>
      /// Is there a customization in use on this destination.
      /// </summary>
      public unsafe bool CustomizationsInUse
      {
         // The bool is sent as 1 or 0 under flag 1.
         [param: MarshalAsAttribute(UnmanagedType.U1)]
         set { mpoAttributes.mpoIn->MonitorAdjust.lCustomizationsInUse = (uint)(value ? 1 : 0); mpoAttributes.mpoIn->lAttributes |= ATTRIBID_DEST_ADJUST_MONITOR_CUSTUMIZATIONINUSE; }
      }
      /// <summary>
      /// Refresh rate.
      /// </summary>
      public unsafe int Refresh
      {
         // Passed to the driver unchanged under flag 2. Nothing here checks the range.
         set { mpoAttributes.mpoIn->MonitorAdjust.lRefresh = value; mpoAttributes.mpoIn->lAttributes |= ATTRIBID_DEST_ADJUST_MONITOR_REFRESH; }
      }
      /// <summary>
      /// Is the current destination mode customized.
      /// </summary>
      public unsafe bool CurrentModeCustomized
      {
         // The bool is sent as 1 or 0 under flag 4.
         [param: MarshalAsAttribute(UnmanagedType.U1)]
         set { mpoAttributes.mpoIn->MonitorAdjust.lCurrentModeCustomized = (uint)(value ? 1 : 0); mpoAttributes.mpoIn->lAttributes |= ATTRIBID_DEST_ADJUST_MONITOR_CURRENTMODECUSTOMIZED; }
      }
      /// <summary>
      /// Command to apply.
      /// </summary>
      public unsafe int CustomizationCommand
      {
         // Sets flag 16. Once set, the command is re-sent on every later Apply by this instance,
         // because the flag is never cleared.
         set { mpoAttributes.mpoIn->MonitorAdjust.lCustomizationCommand = value; mpoAttributes.mpoIn->lAttributes |= ATTRIBID_DEST_ADJUST_MONITOR_CUSTOMIZATIONCOMMAND; }
      }
      /// <summary>
      /// Present only if attribute bit ATTRIBID_DEST_ADJUST_MONITOR_IMAGECOMMAND has been specified in Input.lAttributes.
      /// Command to apply.
      /// </summary>
      public unsafe int ImageCommand
      {
         // Sets flag 32. Each Apply performs one shift or scale step, so repeating it repeats the
         // step.
         set { mpoAttributes.mpoIn->MonitorAdjust.lImageCommand = value; mpoAttributes.mpoIn->lAttributes |= ATTRIBID_DEST_ADJUST_MONITOR_IMAGECOMMAND; }
      }
   }
}
