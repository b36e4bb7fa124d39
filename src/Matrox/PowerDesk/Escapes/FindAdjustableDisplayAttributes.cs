/*
 * Asks the driver once, in the constructor, which display attributes are adjustable. Each read of
 * AdjustableAttributes copies the first lNumAttributes IDs of that single reply into a new int
 * array, empty when the count is 0, without calling the driver again.
 */
using System;

namespace Matrox.PowerDesk.Escapes
{
	public class FindAdjustableDisplayAttributes {
		private Escape mpoEscape;
		unsafe private FindAdjustableDisplayAttributesIn *mpoIn;
		unsafe private FindAdjustableDisplayAttributesOut *mpoOut;

		public FindAdjustableDisplayAttributes(string psAttachedDisplayName) {
			unsafe {
				mpoEscape = new Escape(psAttachedDisplayName);
				Escape.Allocate(262148, out mpoIn, out mpoOut);
				mpoEscape.Call((BasicEscapeIn *)mpoIn, (BasicEscapeOut *)mpoOut);
			}
		}

		public Array AdjustableAttributes {
			get {
				unsafe {
					int iIndex;
					int[] alAdjustableDisplayAttributes = new int[mpoOut->lNumAttributes];
					for (iIndex = 0; iIndex < mpoOut->lNumAttributes; ++iIndex) {
						alAdjustableDisplayAttributes[iIndex] = mpoOut->alAttributesList[iIndex];
					}
					return alAdjustableDisplayAttributes;
				}
			}
		}
	}
} 
