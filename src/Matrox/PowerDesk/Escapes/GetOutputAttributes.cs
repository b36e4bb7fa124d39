/*
 * Fetches the attributes of one output with a single escape issued in the constructor, after
 * writing the output index into the input block. Two private helpers then test whether an ID
 * appears in the input list or in the driver's reply list. Each scans a fixed 32 slots rather than
 * a count field and stops at the first match.
 */
namespace Matrox.PowerDesk.Escapes
{
	public partial class GetOutputAttributes {
		private Escape mpoEscape;
		unsafe private GetOutputAttributesIn *mpoIn;
		unsafe private GetOutputAttributesOut *mpoOut;
		private const int OUTPUT_ATTRIBUTES_LIST_SIZE = 32;

		public GetOutputAttributes(string psAttachedDisplayName, int iOutputIndex) {
			unsafe {
				mpoEscape = new Escape(psAttachedDisplayName);
				Escape.Allocate(262158, out mpoIn, out mpoOut);
				mpoIn->ulOutputIndex = iOutputIndex;
				mpoEscape.Call((BasicEscapeIn *)mpoIn, (BasicEscapeOut *)mpoOut);
			}
		}


		private bool IsAttributeRequested(int lAttributeID) 
		{
			int i;
			bool fRequested = false;
			unsafe
			{
				for(i=0;i<OUTPUT_ATTRIBUTES_LIST_SIZE;++i)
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
				for(i=0;i<OUTPUT_ATTRIBUTES_LIST_SIZE;++i)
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
