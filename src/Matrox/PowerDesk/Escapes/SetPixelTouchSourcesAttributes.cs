using System;
using System.Drawing;
using System.Runtime.InteropServices;
using Matrox.PowerDesk.Escapes.Structures;

namespace Matrox.PowerDesk.Escapes
{
   // **************************************************************************
   // SetPixelTouchSourcesAttributes
   // **************************************************************************
   /// <summary>
   /// Modify the Pixel Touch source attributes of one or more sources using the SetFeatureSourcesAttributes escape.
   /// </summary>
   /// <remarks>
   /// Quadro products under Windows 2000/XP only.
   /// </remarks>
   public class SetPixelTouchSourcesAttributes
   {
      /// <value>
      /// Set the supported zoom factors of one Pixel Touch source.
      /// </value>
      public const int ATTRIBID_SRC_PIXELTOUCH_SUPZOOMS  = 1;
      /// <value>
      /// Set the current zoom factor of one Pixel Touch source.
      /// </value>
      public const int ATTRIBID_SRC_PIXELTOUCH_CURZOOM   = 2;
      /// <value>
      /// Set the current panning origin of one Pixel Touch source.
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

      private SetFeatureSourcesAttributes mpoAttributes;

      /// <summary>
      /// Constructor.
      /// </summary>
      /// <param name="psAttachedDisplayName">The display name of any Win32 attached display associated with this adapter, primary if null.</param>
      /// <param name="hFeature">A non-zero handle to the feature. If successful, the feature and the array of supported attributes will returns a non-zero handle.</param>
      /// <param name="fSources">Sources that this escape will use (bit field).</param>
      public SetPixelTouchSourcesAttributes(string psAttachedDisplayName, uint hFeature, int fSources)
      {
         // fSources is a bit field of sources, and this class does not check it.
         mpoAttributes = new SetFeatureSourcesAttributes(psAttachedDisplayName, hFeature, fSources);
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
      [return: MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.U1)]
      public bool Apply()
      {
         // Applies every attribute flagged so far. Setting a property again only replaces its
         // value, while the flag stays set.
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
         // Uses the same accumulated lAttributes as Apply.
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
         // Test shares the flag set as well, so the same instance can be tested and then applied
         // without setting the properties again.
         return mpoAttributes.Test();
      }
      /// <summary>
      /// An array to hold the completion tasks of the sources (a CompletionTasksValue enum for each source)
      /// A CompletionTasksValue can have one or more bit fields set. This array is sized "[MAX_DESTINATIONS] and can handle up to MAX_DESTINATIONS destinations.
      /// Only the first lDestinationCount elements will be meaningful.<br />
      /// 
      /// Output from Call().
      /// </summary>
      public Array CompletionTasks
      {
         // Each entry holds flag bits for one source, and only the leading entries are meaningful.
         get { return mpoAttributes.CompletionTasks; }
      }
      /// <summary>
      /// The attributes that were applied are returned.
      /// </summary>
      public unsafe int AppliedAttributes
      {
         // A bit missing here that was set in lAttributes was not applied.
         get { return mpoAttributes.mpoOut->lAppliedAttributes; }
      }
      /// <summary>
      /// The supported Pixel Touch zoom factors as a bitwise collection of zoom factor flags (see enum zoom factor).
      /// Output from Call().
      /// </summary>
      public unsafe int SupportedZoomFactors
      {
         // Source flags are 1, 2 and 4. They reuse values from the destination TV flags but go to
         // a different escape structure.
         set { mpoAttributes.mpoIn->PixelTouch.Attributes.lSupportedZoomFactors = value; mpoAttributes.mpoIn->lAttributes |= ATTRIBID_SRC_PIXELTOUCH_SUPZOOMS; }
      }
      /// <summary>
      /// The current Pixel Touch zoom factor expressed as a single zoom factor flag (see enum zoom factor).
      /// </summary>
      public unsafe int ZoomFactor
      {
         // Pass a single factor flag here, not a combination of factors.
         set { mpoAttributes.mpoIn->PixelTouch.Attributes.lZoomFactor = value; mpoAttributes.mpoIn->lAttributes |= ATTRIBID_SRC_PIXELTOUCH_CURZOOM; }
      }
      /// <summary>
      /// The current panning origin as a (x,y) pair.
      /// </summary>
      public unsafe Point Origin
      {
         // X and Y are always written together under the one ORIGIN bit, so there is no way to set
         // only one coordinate.
         set { mpoAttributes.mpoIn->PixelTouch.Attributes.lOriginX = value.X; mpoAttributes.mpoIn->PixelTouch.Attributes.lOriginY = value.Y; mpoAttributes.mpoIn->lAttributes |= ATTRIBID_SRC_PIXELTOUCH_ORIGIN; }
      }
   }
}
