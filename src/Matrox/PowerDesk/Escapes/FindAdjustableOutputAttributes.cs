/*
 * Asks the driver once, in the constructor, which attributes of the given output are adjustable,
 * writing the output index into the input block before the call. Each read of AdjustableAttributes
 * copies the reply's first lNumAttributes IDs into a new int array.
 */
using System;

namespace Matrox.PowerDesk.Escapes
{
	public class FindAdjustableOutputAttributes {
		private Escape mpoEscape;
		unsafe private FindAdjustableOutputAttributesIn *mpoIn;
		unsafe private FindAdjustableOutputAttributesOut *mpoOut;

		public FindAdjustableOutputAttributes(string psAttachedDisplayName, int iOutputIndex) {
			unsafe {
				mpoEscape = new Escape(psAttachedDisplayName);
				Escape.Allocate(262157, out mpoIn, out mpoOut);
				mpoIn->ulOutputIndex = iOutputIndex;
				mpoEscape.Call((BasicEscapeIn *)mpoIn, (BasicEscapeOut *)mpoOut);
			}
		}

		public Array AdjustableAttributes {
			get {
				unsafe {
					int iIndex;
					int[] alAdjustableOutputAttributes = new int[mpoOut->lNumAttributes];
					for (iIndex = 0; iIndex < mpoOut->lNumAttributes; ++iIndex) {
						alAdjustableOutputAttributes[iIndex] = mpoOut->alAttributesList[iIndex];
					}
					return alAdjustableOutputAttributes;
				}
			}
		}
	}
} 
