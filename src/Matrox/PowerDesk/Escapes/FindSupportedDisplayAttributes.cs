/*
 * Asks the driver once, in the constructor, which display attributes are supported. Each read of
 * SupportedAttributes copies the first lNumAttributes IDs of that single reply into a new int
 * array, empty when the count is 0, without calling the driver again.
 */
using System;

namespace Matrox.PowerDesk.Escapes
{
	public class FindSupportedDisplayAttributes {
		private Escape mpoEscape;
		unsafe private FindSupportedDisplayAttributesIn *mpoIn;
		unsafe private FindSupportedDisplayAttributesOut *mpoOut;

		public FindSupportedDisplayAttributes(string psAttachedDisplayName) {
			unsafe {
				mpoEscape = new Escape(psAttachedDisplayName);
				Escape.Allocate(262147, out mpoIn, out mpoOut);
				mpoEscape.Call((BasicEscapeIn *)mpoIn, (BasicEscapeOut *)mpoOut);
			}
		}

		public Array SupportedAttributes {
			get {
				unsafe {
					int iIndex;
					int[] alSupportedDisplayAttributes = new int[mpoOut->lNumAttributes];
					for (iIndex = 0; iIndex < mpoOut->lNumAttributes; ++iIndex) {
						alSupportedDisplayAttributes[iIndex] = mpoOut->alAttributesList[iIndex];
					}
					return alSupportedDisplayAttributes;
				}
			}
		}
	}
} 
