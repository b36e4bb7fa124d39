using System;
using System.Drawing;
using System.Runtime.InteropServices;
using Matrox.PowerDesk.Escapes.Structures;

namespace Matrox.PowerDesk.Escapes
{
   // **************************************************************************
   // SetTVAdjustDestinationsAttributes
   // **************************************************************************
   /// <summary>
   /// Modify the TVAdjust destination attributes of one or more destinations using the SetFeatureDestinationsAttributes escape.
   /// </summary>
   /// <remarks>
   /// Quadro products under Windows 2000/XP only.
   /// </remarks>
   public class SetTVAdjustDestinationsAttributes
   {
      /// <value>
      /// Set the current bounding rectangle of one TV destination.
      /// </value>
      public const int ATTRIBID_DEST_ADJUST_TV_BOUNDINGRECT = 1;
      /// <value>
      /// Set the current display rectangle of one TV destination.
      /// </value>
      public const int ATTRIBID_DEST_ADJUST_TV_DISPLAYRECT  = 2;
      /// <value>
      /// Set the overscan state of one TV destination.
      /// </value>
      public const int ATTRIBID_DEST_ADJUST_TV_OVERSCAN     = 4;

      private SetFeatureDestinationsAttributes mpoAttributes;

      /// <summary>
      /// Constructor.
      /// </summary>
      /// <param name="psAttachedDisplayName">The display name of any Win32 attached display associated with this adapter, primary if null.</param>
      /// <param name="hFeature">A non-zero handle to the feature.</param>
      /// <param name="fDestinations">Destinations that this escape will use (bit field).</param>
      public SetTVAdjustDestinationsAttributes(string psAttachedDisplayName, uint hFeature, int fDestinations)
      {
         // fDestinations is a bit field, so several TV destinations can share one request.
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
         // Test sends the attributes flagged so far without committing them, judging by the method
         // name. Inspect AppliedAttributes afterwards.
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
         // Reset is driven by the same lAttributes bits the setters accumulated.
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
         // Apply commits every attribute flagged up to now. Flags are never cleared by this class.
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
         // Read only the first entries, one per requested destination.
         get { return mpoAttributes.CompletionTasks; }
      }
      /// <summary>
      /// The attributes that were applied are returned.
      /// </summary>
      public unsafe int AppliedAttributes
      {
        // Shows which of the BOUNDINGRECT, DISPLAYRECT and OVERSCAN bits were honoured.
        get { return mpoAttributes.mpoOut->lAppliedAttributes; }
      }
      /// <summary>
      /// The current position of the TV display area (logical coordinates).
      /// </summary>
      public unsafe Rectangle DisplayRect
      {
         // System.Drawing Right and Bottom are exclusive edges. For example, Rectangle(10, 20,
         // 100, 50) is sent as left 10, top 20, right 110, bottom 70.
         set
         {
            // The fields are assigned one by one, so all four edges come from the same Rectangle
            // value.
            mpoAttributes.mpoIn->TVAdjust.DisplayRect.bottom = value.Bottom;
            mpoAttributes.mpoIn->TVAdjust.DisplayRect.top    = value.Top;
            mpoAttributes.mpoIn->TVAdjust.DisplayRect.left   = value.Left;
            mpoAttributes.mpoIn->TVAdjust.DisplayRect.right  = value.Right;
            // Without this bit, the rectangle written above is ignored. No setter here sets the
            // BOUNDINGRECT bit.
            mpoAttributes.mpoIn->lAttributes |= ATTRIBID_DEST_ADJUST_TV_DISPLAYRECT;
         }
      }

      /// <summary>
      /// Current overscan flag. true if currently in overscan mode; false if not.
      /// </summary>
      public unsafe bool Overscan
      {
         [param: MarshalAsAttribute(UnmanagedType.U1)]
         set
         {
            // The bool is stored as exactly 1 or 0 in an unsigned field. The getter treats any
            // nonzero value as true.
            mpoAttributes.mpoIn->TVAdjust.lOverscan = (uint)(value ? 1 : 0);
            // The overscan bit is independent of DISPLAYRECT, so either one can be sent alone.
            mpoAttributes.mpoIn->lAttributes |= ATTRIBID_DEST_ADJUST_TV_OVERSCAN;
         }
      }
   }
}
