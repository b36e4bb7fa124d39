using System;
using System.Runtime.InteropServices;
using System.Collections.Generic;
using Matrox.PowerDesk.Escapes.Structures;

namespace Matrox.PowerDesk.Escapes
{
   // **************************************************************************
   // FindAdjustableAdapterAttributes
   // **************************************************************************
   /// <summary>
   /// Provides feature information about the adjustable-specific
   /// adapter interface of the adapter capabilities, and is available through the FindAdjustableAdapterAttributes escape.
   /// </summary>
   /// <remarks>
   /// Quadro products under Windows 2000/XP only.
   /// </remarks>
   public class FindAdjustableAdapterAttributes
   {
      private Escape mpoEscape;

      private unsafe FindAdjustableAdapterAttributesIn*  mpoIn;
      private unsafe FindAdjustableAdapterAttributesOut* mpoOut;

      /// <summary>
      /// Constructor.
      /// </summary>
      /// <param name="psAttachedDisplayName">The display name of any Win32 attached display associated with this adapter, primary if null.</param>
      public unsafe FindAdjustableAdapterAttributes(string psAttachedDisplayName)
      {
         // Both blocks come from the COM task allocator so their layout matches the marshalled
         // structure sizes.
         mpoIn  = (FindAdjustableAdapterAttributesIn*) Marshal.AllocCoTaskMem(Marshal.SizeOf(typeof(FindAdjustableAdapterAttributesIn)));
         mpoOut = (FindAdjustableAdapterAttributesOut*)Marshal.AllocCoTaskMem(Marshal.SizeOf(typeof(FindAdjustableAdapterAttributesOut)));

         // A null name selects the primary display.
         mpoEscape = new Escape(psAttachedDisplayName);

         // Must tell us about expected sizes
         mpoIn->BasicEscapeIn.lEscapeID         = 262150;
         // The driver uses these sizes to check the blocks, so they must match the structures
         // exactly.
         mpoIn->BasicEscapeIn.lSizeOfInputBlock = (uint)Marshal.SizeOf(typeof(FindAdjustableAdapterAttributesIn));
         mpoIn->BasicEscapeIn.lSizeOfOutputBlock= (uint)Marshal.SizeOf(typeof(FindAdjustableAdapterAttributesOut));

         // The escape runs once, in the constructor. AdjustableAttributes then only reads the
         // stored result.
         mpoEscape.Call((BasicEscapeIn*)mpoIn, (BasicEscapeOut*)mpoOut);
      }

      /// <summary>
      /// List of attributeIDs
      /// </summary>
      public unsafe Array AdjustableAttributes
      {
         get
         {
            // The unsigned count is cast to int. A count above int.MaxValue becomes negative and
            // makes the allocation throw.
            int length = (int)mpoOut->lAdjustableAttributes;
            int[] aloAdjustableAttributes = new int[length];

            for (int i = 0; i < length; ++i)
            {
               aloAdjustableAttributes[i] = mpoOut->alAttributes[i];
            }

            return aloAdjustableAttributes;
         }
      }
   }
}
