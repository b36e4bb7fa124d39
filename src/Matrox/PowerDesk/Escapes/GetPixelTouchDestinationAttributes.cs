using Matrox.PowerDesk.Escapes.Structures;

namespace Matrox.PowerDesk.Escapes
{
   // **************************************************************************
   // GetPixelTouchDestinationAttributes
   // **************************************************************************
   /// <summary>
   /// Returns information about the current Pixel Touch destination attributes of one
   /// Pixel Touch destination using the GetFeatureDestinationAttributes escape.
   /// </summary>
   /// <remarks>
   /// Quadro products under Windows 2000/XP only.
   /// </remarks>
   public class GetPixelTouchDestinationAttributes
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
      public const int PIXELTOUCH_TYPE_HARDWARE    = 1;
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

      private GetFeatureDestinationAttributes mpoAttributes;

      /// <summary>
      /// Constructor.
      /// </summary>
      /// <param name="psAttachedDisplayName">The display name of any Win32 attached display associated with this adapter, primary if null.</param>
      /// <param name="hFeature">A handle to the feature. If successful, the function returns a nonzero handle.</param>
      /// <param name="iDestination">The one-based destination identifier.</param>
      public GetPixelTouchDestinationAttributes(string psAttachedDisplayName, uint hFeature, int iDestination)
      {
         // Every getter on this class reads from the output block of this wrapped object, so the
         // values are only meaningful after its escape has run.
         mpoAttributes = new GetFeatureDestinationAttributes(psAttachedDisplayName, hFeature, iDestination);
      }
      /// <summary>
      /// The supported Pixel Touch zoom types as a bitwise collection of type flags (see enum zoom type).
      /// Output from Call().
      /// </summary>
      public unsafe int SupportedZoomTypes
      {
         // A bit set of zoom types, not one value. Test it with a mask such as
         // PIXELTOUCH_TYPE_HARDWARE rather than with equality.
         get { return mpoAttributes.mpoOut->lPixelTouchSupportedZoomTypes; }
      }
      /// <summary>
      /// The current Pixel Touch zoom type expressed as a single type flag (see enum zoom type).
      /// Output from Call().
      /// </summary>
      public unsafe int ZoomType
      {
         // Unlike SupportedZoomTypes, this holds a single type flag, so comparing it for equality
         // is valid.
         get { return mpoAttributes.mpoOut->lPixelTouchZoomType; }
      }
      /// <summary>
      /// The current Pixel Touch panning style (see enum panning style).
      /// Output from Call().
      /// </summary>
      public unsafe int PanningStyle
      {
         // Expected to be one of the PIXELTOUCH_PANNINGSTYLE_* values (1 to 3). No value maps to
         // 0, so 0 means nothing was filled in.
         get { return mpoAttributes.mpoOut->lPixelTouchPanningStyle; }
      }
   }
}
