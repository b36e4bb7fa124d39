using System.Runtime.InteropServices;
using Matrox.PowerDesk.Escapes.Structures;

namespace Matrox.PowerDesk.Escapes
{
   // **************************************************************************
   // GetTVAdjustDestinationAttributes
   // **************************************************************************
   /// <summary>
   /// Returns information about the current TVAdjust destination attributes of one destination using the GetFeatureDestinationAttributes escape.
   /// </summary>
   /// <remarks>
   /// Quadro products under Windows 2000/XP only.
   /// </remarks>
   public class GetTVAdjustDestinationAttributes
   {
      /// <value>
      /// Request information about the current bounding rectangle of one TV destination.
      /// </value>
      public const int ATTRIBID_DEST_ADJUST_TV_BOUNDINGRECT = 1;
      /// <value>
      /// Request information about the current display rectangle of one TV destination.
      /// </value>
      public const int ATTRIBID_DEST_ADJUST_TV_DISPLAYRECT  = 2;
      /// <value>
      /// Request information about the overscan state of one TV destination.
      /// </value>
      public const int ATTRIBID_DEST_ADJUST_TV_OVERSCAN     = 4;

      private GetFeatureDestinationAttributes mpoAttributes;

      /// <summary>
      /// Constructor.
      /// </summary>
      /// <param name="psAttachedDisplayName">The display name of any Win32 attached display associated with this adapter, primary if null.</param>
      /// <param name="hFeature">A handle to the feature. If successful, the function returns a nonzero handle.</param>
      /// <param name="iDestination">The one-based destination identifier.</param>
      public GetTVAdjustDestinationAttributes(string psAttachedDisplayName, uint hFeature, int iDestination)
      {
         // The destination identifier is one-based.
         mpoAttributes = new GetFeatureDestinationAttributes(psAttachedDisplayName, hFeature, iDestination);
      }
      /// <summary>
      /// Current overscan flag. true if currently in overscan mode; false if not.
      /// Output from Call()
      /// </summary>
      public unsafe bool Overscan
      {
         // Any nonzero driver value reads as true, not just 1.
         [return: MarshalAsAttribute(UnmanagedType.U1)]
         get { return mpoAttributes.mpoOut->TVAdjust.lOverscan != 0; }
      }
   }
}
