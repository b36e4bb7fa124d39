public class CounterRecord
{
	private PageHeader header;

	public CounterRecord(string psAttachedDisplayName, uint hFeature, int iDestination)
	{
		header = new PageHeader(psAttachedDisplayName, hFeature, iDestination);
	}

	/// <summary>
	/// The flags at offsets 4, 12 and 16 treat any nonzero int as true.
	/// </summary>
	public unsafe bool IsActive
	{
		get
		{
			return *(int*)((nint)header.Tail + 4) != 0;
		}
	}

	public unsafe int Count
	{
		get
		{
			return *(int*)((nint)header.Tail + 8);
		}
	}

	public unsafe bool IsSelected
	{
		get
		{
			return *(int*)((nint)header.Tail + 12) != 0;
		}
	}

	public unsafe bool IsPrimary
	{
		get
		{
			return *(int*)((nint)header.Tail + 16) != 0;
		}
	}

	/// <summary>
	/// Level and Depth are plain ints at offsets 20 and 24.
	/// </summary>
	public unsafe int Level
	{
		get
		{
			return *(int*)((nint)header.Tail + 20);
		}
	}

	public unsafe int Depth
	{
		get
		{
			return *(int*)((nint)header.Tail + 24);
		}
	}
}
