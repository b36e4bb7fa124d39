public class SourceCounter
{
	private PageHeader header;

	public SourceCounter(string psAttachedDisplayName, uint hFeature, int fSources)
	{
		header = new PageHeader(psAttachedDisplayName, hFeature, fSources);
	}

	/// <summary>
	/// Width and Height are consecutive ints at offsets 4 and 8 past the tail.
	/// </summary>
	public unsafe int Width
	{
		get
		{
			return *(int*)((nint)header.Tail + 4);
		}
	}

	public unsafe int Height
	{
		get
		{
			return *(int*)((nint)header.Tail + 8);
		}
	}
}
