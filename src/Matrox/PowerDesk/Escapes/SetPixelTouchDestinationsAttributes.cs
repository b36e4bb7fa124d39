using System;
using System.Runtime.InteropServices;
using Matrox.PowerDesk.Escapes.Structures;

namespace Matrox.PowerDesk.Escapes
{
   // **************************************************************************
   // SetPixelTouchDestinationsAttributes
   // **************************************************************************
   /// <summary>
   /// Modify the Pixel Touch destination attributes of one more destinations using the SetFeatureDestinationsAttributes.
   /// </summary>
   /// <remarks>
   /// Quadro products under Windows 2000/XP only.
   /// </remarks>
   public class SetPixelTouchDestinationsAttributes
   {
      /// <value>
      /// Request information about the supported Pixel Touch zoom types of one Pixel Touch destination.
      /// </value>
      public const int ATTRIBID_DEST_PIXELTOUCH_SUPPORTEDTYPES = 65536;
      /// <value>
      /// Request information about the current Pixel Touch zoom type of one Pixel Touch destination.
      /// </value>
      public const int ATTRIBID_DEST_PIXELTOUCH_CURTYPE        = 131072;
      /// <value>
      /// Request information about the current Pixel Touch panning style of one Pixel Touch destination.
      /// </value>
      public const int ATTRIBID_DEST_PIXELTOUCH_PANNINGSTYLE   = 262144;

      /// <value>
      /// The Pixel Touch type is PixelTouch hardware.
      /// </value>
      public const int PIXELTOUCH_TYPE_HARDWARE       = 1;
      /// <value>
      /// No panning style.
      /// </value>
      public const int PIXELTOUCH_PANNINGSTYLE_NONE   = 1;
      /// <value>
      /// Pan to the edge.
      /// </value>
      public const int PIXELTOUCH_PANNINGSTYLE_EDGE   = 2;
      /// <value>
      /// Pan to the center.
      /// </value>
      public const int PIXELTOUCH_PANNINGSTYLE_CENTER = 3;

      private SetFeatureDestinationsAttributes mpoAttributes;

      /// <summary>
      /// Constructor.
      /// </summary>
      /// <param name="psAttachedDisplayName">The display name of any Win32 attached display associated with this adapter, primary if null.</param>
      /// <param name="hFeature">A non-zero handle to the feature. If successful, the function and the array of supported types will returns a non-zero handle.</param>
      /// <param name="fDestinations">Destinations that this escape will use (bit field).</param>
      public SetPixelTouchDestinationsAttributes(string psAttachedDisplayName, uint hFeature, int fDestinations)
      {
         // fDestinations is a bit field, so one instance can target several destinations in a
         // single call.
         mpoAttributes = new SetFeatureDestinationsAttributes(psAttachedDisplayName, hFeature, fDestinations);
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
         // Sends whatever attributes the setters have flagged in lAttributes so far. Flags are
         // only ever added by the setters shown, so each set property stays requested for every
         // later Apply, Reset or Test.
         return mpoAttributes.Apply();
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
         // Reset goes through the same input block and flag set as Apply.
         return mpoAttributes.Reset();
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
         // Test also uses the accumulated lAttributes. Check AppliedAttributes and CompletionTasks
         // afterwards to see what the driver accepted.
         return mpoAttributes.Test();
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
         // Only the leading entries match real destinations. The remaining slots must not be read
         // as results.
         get { return mpoAttributes.CompletionTasks; }
      }
      /// <summary>
      /// The attributes that were applied are returned.
      /// </summary>
      public unsafe int AppliedAttributes
      {
         // Compare this with the flags that were set to find which requested attributes the driver
         // actually applied.
         get { return mpoAttributes.mpoOut->lAppliedAttributes; }
      }
      /// <summary>
      /// The supported Pixel Touch zoom types as a bitwise collection of type flags (see enum zoom type).
      /// </summary>
      public unsafe int SupportedZoomTypes
      {
         // Writing the value alone has no effect. The matching bit (1 << 16) must also be ORed in,
         // or the driver ignores the field.
         set { mpoAttributes.mpoIn->PixelTouch.Attributes.lSupportedZoomTypes = value; mpoAttributes.mpoIn->lAttributes |= ATTRIBID_DEST_PIXELTOUCH_SUPPORTEDTYPES; }
      }
      /// <summary>
      /// The current Pixel Touch zoom type expressed as a single type flag (see enum zoom type).
      /// </summary>
      public unsafe int ZoomType
      {
         // ORing the bit means repeated sets only overwrite the value, and the flag never doubles.
         set { mpoAttributes.mpoIn->PixelTouch.Attributes.lZoomType = value; mpoAttributes.mpoIn->lAttributes |= ATTRIBID_DEST_PIXELTOUCH_CURTYPE; }
      }
      /// <summary>
      /// The current Pixel Touch panning style (see enum panning style).
      /// </summary>
      public unsafe int PanningStyle
      {
         // The three destination flags are distinct bits (65536, 131072, 262144), so any
         // combination can be requested together.
         set { mpoAttributes.mpoIn->PixelTouch.Attributes.lPanningStyle = value; mpoAttributes.mpoIn->lAttributes |= ATTRIBID_DEST_PIXELTOUCH_PANNINGSTYLE; }
      }
   }
}
