/*
 * Fetches display attributes with one escape issued in the constructor, then answers membership
 * tests on two attribute ID lists: the one in the input block and the one in the driver's reply.
 * Both helpers scan a fixed 32 slots rather than a count field and stop at the first match, so
 * unused slots are compared too.
 */
namespace Matrox.PowerDesk.Escapes
{
	public partial class GetDisplayAttributes {
		private Escape mpoEscape;
		unsafe private GetDisplayAttributesIn *mpoIn;
		unsafe private GetDisplayAttributesOut *mpoOut;
		private const int DISPLAY_ATTRIBUTES_LIST_SIZE = 32;

		public GetDisplayAttributes(string psAttachedDisplayName) {
			unsafe {
				mpoEscape = new Escape(psAttachedDisplayName);
				Escape.Allocate(262149, out mpoIn, out mpoOut);
				mpoEscape.Call((BasicEscapeIn *)mpoIn, (BasicEscapeOut *)mpoOut);
			}
		}

		private bool IsAttributeRequested(int lAttributeID) 
		{
			int i;
			bool fRequested = false;
			unsafe
			{
				for(i=0;i<DISPLAY_ATTRIBUTES_LIST_SIZE;++i)
				{
					fRequested = (mpoIn->alAttributesList[i] == lAttributeID);
					if (fRequested)
						break;
				}	
				return fRequested;
			}
		}

		/// <summary>
		/// Tells whether an attribute ID is in the list the driver returned in the output block.
		/// </summary>
		private bool IsAttributeRetrieved(int lAttributeID)	
		{
			int i;
			bool fRetrieved = false;
			unsafe
			{
				for(i=0;i<DISPLAY_ATTRIBUTES_LIST_SIZE;++i)
				{
					fRetrieved = (mpoOut->alAttributesList[i] == lAttributeID);
					if (fRetrieved)
						break;
				}	
				return fRetrieved;
			}
		}

	}
} 
