public class MetricRecord
{
	private PageHeader header;

	public MetricRecord(string psAttachedDisplayName, uint hFeature, int iDestination)
	{
		header = new PageHeader(psAttachedDisplayName, hFeature, iDestination);
	}

	/// <summary>
	/// Width, Height and Depth are read from offsets 4, 8 and 12 of the tail block.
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

	public unsafe int Depth
	{
		get
		{
			return *(int*)((nint)header.Tail + 12);
		}
	}
}
