public class SourceRecord
{
	private PageHeader header;

	public SourceRecord(string psAttachedDisplayName, uint hFeature, int iDestination)
	{
		header = new PageHeader(psAttachedDisplayName, hFeature, iDestination);
	}

	/// <summary>
	/// Read-only; the value comes from offset 4 of the header's tail block.
	/// </summary>
	public unsafe int Size
	{
		get
		{
			return *(int*)((nint)header.Tail + 4);
		}
	}
}
