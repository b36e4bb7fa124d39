public class FlagRecord
{
	private PageHeader header;

	public FlagRecord(string psAttachedDisplayName, uint hFeature, int iDestination)
	{
		header = new PageHeader(psAttachedDisplayName, hFeature, iDestination);
	}

	public unsafe bool IsSet
	{
		get
		{
			// Any nonzero int at offset 36 of the tail counts as set.
			return *(int*)((nint)header.Tail + 36) != 0;
		}
	}
}
