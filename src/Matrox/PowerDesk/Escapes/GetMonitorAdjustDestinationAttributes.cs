using System.Runtime.InteropServices;
using Matrox.PowerDesk.Escapes.Structures;

namespace Matrox.PowerDesk.Escapes
{
   // **************************************************************************
   // GetMonitorAdjustDestinationAttributes
   // **************************************************************************
   /// <summary>
   /// Returns current information about the MonitorAdjust destination attributes set on this destination.
   /// </summary>
   /// <remarks>
   /// Quadro products under Windows 2000/XP only.
   /// </remarks>
   public class GetMonitorAdjustDestinationAttributes
   {
      /// <value>
      /// Inquire regarding whether any customizations are in use on this destination.
      /// </value>
      public const int ATTRIBID_DEST_ADJUST_MONITOR_CUSTUMIZATIONINUSE      = 1;
      /// <value>
      /// Inquire regarding this destination's refresh rate.
      /// </value>
      public const int ATTRIBID_DEST_ADJUST_MONITOR_REFRESH                 = 2;
      /// <value>
      /// Inquire regarding whether the current destination mode is customized.
      /// </value>
      public const int ATTRIBID_DEST_ADJUST_MONITOR_CURRENTMODECUSTOMIZED   = 4;
      /// <value>
      /// Inquire whether windows pruning is in effect for the current frame buffer.
      /// </value>
      public const int ATTRIBID_DEST_ADJUST_MONITOR_OUTSIDEWINDOWSPRUNING   = 8;
      /// <value>
      /// For query only.
      /// </value>
      public const int ATTRIBID_DEST_ADJUST_MONITOR_CUSTOMIZATIONCOMMAND    = 16;
      /// <value>
      /// For query only.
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

      private GetFeatureDestinationAttributes mpoAttributes;

      /// <summary>
      /// Constructor.
      /// </summary>
      /// <param name="psAttachedDisplayName">The display name of any Win32 attached display associated with this adapter, primary if null.</param>
      /// <param name="hFeature">A handle to the feature. If successful, the function returns a nonzero handle.</param>
      /// <param name="iDestination">The one-based destination identifier.</param>
      public GetMonitorAdjustDestinationAttributes(string psAttachedDisplayName, uint hFeature, int iDestination)
      {
         // The destination identifier is one-based. This object does not validate it.
         mpoAttributes = new GetFeatureDestinationAttributes(psAttachedDisplayName, hFeature, iDestination);
      }
      /// <summary>
      /// Is there a customization in use on this destination.
      /// Output from Call()
      /// </summary>
      public unsafe bool CustomizationsInUse
      {
         // Any nonzero value counts as true.
         [return: MarshalAsAttribute(UnmanagedType.U1)]
         get { return mpoAttributes.mpoOut->MonitorAdjust.lCustomizationsInUse != 0; }
      }
      /// <summary>
      /// Refresh rate of the current destination.
      /// Output from Call()
      /// </summary>
      public unsafe int Refresh
      {
         // Returned as a raw integer, with no conversion applied.
         get { return (mpoAttributes.mpoOut->MonitorAdjust.lRefresh); }
      }
      /// <summary>
      /// Is the current destination mode customized.
      /// Output from Call()
      /// </summary>
      public unsafe bool CurrentModeCustomized
      {
         // Nonzero means the current mode is customized.
         [return: MarshalAsAttribute(UnmanagedType.U1)]
         get { return mpoAttributes.mpoOut->MonitorAdjust.lCurrentModeCustomized != 0; }
      }
      /// <summary>
      /// Is windows pruning or updating in effect.
      /// Output from Call()
      /// </summary>
      public unsafe bool OutsideWindowsPruning
      {
         // Nonzero reads as true.
         [return: MarshalAsAttribute(UnmanagedType.U1)]
         get { return mpoAttributes.mpoOut->MonitorAdjust.lOutsideWindowsPruning != 0; }
      }
      /// <summary>
      /// Command applied.
      /// Output from Call()
      /// </summary>
      public unsafe int CustomizationCommand
      {
         // Expected to be one of the MONITOR_CUSTOMIZATIONCOMMAND_* values (0 to 6), where 0 means
         // none.
         get { return (mpoAttributes.mpoOut->MonitorAdjust.lCustomizationCommand); }
      }
      /// <summary>
      /// Present only if attribute bit ATTRIBID_DEST_ADJUST_MONITOR_IMAGECOMMAND has been specified in Input.lAttributes.
      /// Command applied.
      /// Output from Call()
      /// </summary>
      public unsafe int ImageCommand
      {
         // Expected to be one of the MONITOR_IMAGECOMMAND_* values (0 to 8). It is filled in only
         // when the IMAGECOMMAND bit (32) was requested.
         get { return (mpoAttributes.mpoOut->MonitorAdjust.lImageCommand); }
      }
   }
}
