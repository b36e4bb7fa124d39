/*
 * Enumerates a display's outputs one index at a time: assigning EnumIndex stores the index in the
 * input block and calls the driver at once, then IndexValid (output flag equal to 1) and
 * OutputIndex read that call's reply.
 */
namespace Matrox.PowerDesk.Escapes
{
	public class EnumDisplayOutputs {
		private Escape mpoEscape;
		unsafe private EnumDisplayOutputsIn *mpoIn;
		unsafe private EnumDisplayOutputsOut *mpoOut;

		public EnumDisplayOutputs(string psAttachedDisplayName) {
			unsafe {
				mpoEscape = new Escape(psAttachedDisplayName);
				Escape.Allocate(262152, out mpoIn, out mpoOut);
			}
		}

		public bool IndexValid
		{
			get {
				unsafe
				{
					return (mpoOut->lIndexValid == 1);
				}
			} 
		}
		public int OutputIndex {
			get {
				unsafe {
					return mpoOut->ulOutputIndex;
				}
			}
		}
		public int EnumIndex
		{
			get {
				unsafe {
					return mpoIn->ulIndex;
				}
			}
			set {
				unsafe {
					mpoIn->ulIndex = value;
					mpoEscape.Call((BasicEscapeIn *)mpoIn, (BasicEscapeOut *)mpoOut);
				}
			}
		}

	}
} 
