using System;
using System.Collections.Generic;
using Matrox.PowerDesk.Escapes.Structures;

namespace Matrox.PowerDesk.Escapes
{
   // **************************************************************************
   // FindSupportedAdapterAttributes
   // **************************************************************************
   /// <summary>
   /// Call this function to determine which attributes are supported.
   /// </summary>
   /// <remarks>
   /// Quadro products under Windows 2000/XP only.
   /// </remarks>
   public class FindSupportedAdapterAttributes
   {
      private Escape mpoEscape;

      private unsafe FindSupportedAdapterAttributesIn*  mpoIn;
      private unsafe FindSupportedAdapterAttributesOut* mpoOut;

      /// <summary>
      /// Constructor.
      /// </summary>
      /// <param name="psAttachedDisplayName">The display name of any Win32 attached display associated with this adapter, primary if null.</param>
      public unsafe FindSupportedAdapterAttributes(string psAttachedDisplayName)
      {
         mpoEscape = new Escape(psAttachedDisplayName);
         Escape.Allocate(262144, out mpoIn, out mpoOut);
         mpoEscape.Call((BasicEscapeIn*)mpoIn, (BasicEscapeOut*)mpoOut);
      }

      /// <summary>
      /// List of attributeIDs
      /// </summary>
      public unsafe Array SupportedAttributes
      {
         get
         {
            // The driver-reported count decides how many entries are copied. A negative count
            // makes the array allocation throw.
            int length = mpoOut->lSupportedAttributes;
            int[] aloSupportedAttributes = new int[length];

            for (int i = 0; i < length; i++)
            {
               // Copied into a managed array, so callers never hold a reference into the unmanaged
               // block.
               aloSupportedAttributes[i] = mpoOut->alAttributes[i];
            }

            return aloSupportedAttributes;
         }
      }
   }
}
