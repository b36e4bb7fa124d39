using System.Runtime.InteropServices;
using Matrox.PowerDesk.Escapes.Structures;

namespace Matrox.PowerDesk.Escapes
{
  /// <summary>
  /// Return information about the current attributes of the adapter using the GetAdapterAttributes escape.
  /// </summary>
  public class GetAdapterAttributes
  {
    private Escape mpoEscape;

    private unsafe GetAdapterAttributesIn*  mpoIn;
    private unsafe GetAdapterAttributesOut* mpoOut;

    /// <summary>
    /// Constructor.
    /// </summary>
    /// <param name="psAttachedDisplayName">The display name of any Win32 attached display associated with this adapter, primary if null.</param>
    public unsafe GetAdapterAttributes(string psAttachedDisplayName)
    {
      mpoEscape = new Escape(psAttachedDisplayName);
      Escape.Allocate(262145, out mpoIn, out mpoOut);
      mpoEscape.Call((BasicEscapeIn*)mpoIn, (BasicEscapeOut*)mpoOut);
    }

    // **************************************************************************
    // IsAttributeRequested
    // **************************************************************************
    [return: MarshalAsAttribute(UnmanagedType.U1)]
    private unsafe bool IsAttributeRequested(int lAttributeID)
    {
      // Returns false when none of the 32 request slots holds the ID.
      bool bFound = false;
    
      // Stops at the first matching slot, and never scans past 32 entries.
      for(int i=0;i<32 && !bFound;i++)
        bFound = (mpoIn->lAttributes[i] == lAttributeID);

      return bFound;
    }

    // **************************************************************************
    // IsAttributeRetrieved
    // **************************************************************************
    [return: MarshalAsAttribute(UnmanagedType.U1)]
    private unsafe bool IsAttributeRetrieved(int lAttributeID)
    {
      bool bFound = false;
    
      for(int i=0;i<32 && !bFound;i++)
        bFound = (mpoOut->lAttributes[i] == lAttributeID);

      return bFound;
    }
  }
}
