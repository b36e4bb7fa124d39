using System.Drawing;
using Matrox.PowerDesk.Escapes.Structures;

namespace Matrox.PowerDesk.Escapes
{
   // **************************************************************************
   // GetPixelTouchSourceAttributes
   // **************************************************************************
   /// <summary>
   /// Returns information about the current Pixel Touch source attributes of one
   /// Pixel Touch source using the GetFeatureSourceAttributes escape.
   /// </summary>
   /// <remarks>
   /// Quadro products under Windows 2000/XP only.
   /// </remarks>
   public class GetPixelTouchSourceAttributes
   {
      /// <value>
      /// Request information about the supported zoom factors of one Pixel Touch source.
      /// </value>
      public const int ATTRIBID_SRC_PIXELTOUCH_SUPZOOMS  = 1;
      /// <value>
      /// Request information about the current zoom factor of one Pixel Touch source.
      /// </value>
      public const int ATTRIBID_SRC_PIXELTOUCH_CURZOOM   = 2;
      /// <value>
      /// Request information about the current panning origin of one Pixel Touch source.
      /// </value>
      public const int ATTRIBID_SRC_PIXELTOUCH_ORIGIN    = 4;

      /// <value>
      /// Zoom factor 2x.
      /// </value>
      public const int PIXELTOUCH_ZOOMx2 = 2;
      /// <value>
      /// Zoom factor 4x.
      /// </value>
      public const int PIXELTOUCH_ZOOMx4 = 4;

      private GetFeatureSourceAttributes mpoAttributes;

      /// <summary>
      /// Constructor.
      /// </summary>
      /// <param name="psAttachedDisplayName">The display name of any Win32 attached display associated with this adapter, primary if null.</param>
      /// <param name="hFeature">A handle to the feature. If successful, the function returns a nonzero handle.</param>
      /// <param name="iSource">One-based source identifier.</param>
      public GetPixelTouchSourceAttributes(string psAttachedDisplayName, uint hFeature, int iSource)
      {
         // The source identifier is one-based and is passed on unchanged. Nothing here checks its
         // range.
         mpoAttributes = new GetFeatureSourceAttributes(psAttachedDisplayName, hFeature, iSource);
      }
      /// <summary>
      /// The supported Pixel Touch zoom factors as a bitwise collection of zoom factor flags (see enum zoom factor).
      /// Output from Call().
      /// </summary>
      public unsafe int SupportedZoomFactors
      {
         // A bit set of factors, so PIXELTOUCH_ZOOMx2 | PIXELTOUCH_ZOOMx4 reads as 6.
         get { return mpoAttributes.mpoOut->lPixelTouchSupportedZoomFactors; }
      }
      /// <summary>
      /// The current Pixel Touch zoom factor expressed as a single zoom factor flag (see enum zoom factor).
      /// Output from Call().
      /// </summary>
      public unsafe int ZoomFactor
      {
         // A single factor flag (2 or 4), not a multiplier bit set. The flag value happens to
         // equal the zoom multiple.
         get { return mpoAttributes.mpoOut->lPixelTouchZoomFactor; }
      }
      /// <summary>
      /// The current panning origin as a (x,y) pair.
      /// Output from Call();
      /// </summary>
      public unsafe Point Origin
      {
         // A new Point is built on every read, so changing the returned Point does not change the
         // escape output.
         get { return new Point(mpoAttributes.mpoOut->lPixelTouchPanningOriginX, mpoAttributes.mpoOut->lPixelTouchPanningOriginY); }
      }
   }
}
