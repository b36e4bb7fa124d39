/*
 * Asks the driver once, in the constructor, which attributes of the given output are supported,
 * writing the output index into the input block before the call. Each read of SupportedAttributes
 * copies the reply's first lNumAttributes IDs into a new int array.
 */
using System;

namespace Matrox.PowerDesk.Escapes
{
	public class FindSupportedOutputAttributes {
		private Escape mpoEscape;
		unsafe private FindSupportedOutputAttributesIn *mpoIn;
		unsafe private FindSupportedOutputAttributesOut *mpoOut;

		public FindSupportedOutputAttributes(string psAttachedDisplayName, int iOutputIndex) {
			unsafe {
				mpoEscape = new Escape(psAttachedDisplayName);
				Escape.Allocate(262156, out mpoIn, out mpoOut);
				mpoIn->ulOutputIndex = iOutputIndex;
				mpoEscape.Call((BasicEscapeIn *)mpoIn, (BasicEscapeOut *)mpoOut);
			}
		}

		public Array SupportedAttributes {
			get {
				unsafe {
					int iIndex;
					int[] alSupportedOutputAttributes = new int[mpoOut->lNumAttributes];
					for (iIndex = 0; iIndex < mpoOut->lNumAttributes; ++iIndex) {
						alSupportedOutputAttributes[iIndex] = mpoOut->alAttributesList[iIndex];
					}
					return alSupportedOutputAttributes;
				}
			}
		}
	}
} 
