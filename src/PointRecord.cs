using System.Drawing;

public class PointRecord
{
	private SlotTable table;

	public PointRecord(string psAttachedDisplayName, uint hFeature, int iSource)
	{
		table = new SlotTable(psAttachedDisplayName, hFeature, iSource);
	}

	public unsafe int Left
	{
		get
		{
			return *(int*)((nint)table.Back + 4);
		}
	}

	public unsafe int Top
	{
		get
		{
			return *(int*)((nint)table.Back + 8);
		}
	}

	/// <summary>
	/// X and Y come from offsets 12 and 16, separate from Left and Top at 4 and 8.
	/// </summary>
	public unsafe Point Location
	{
		get
		{
			return new Point(*(int*)((nint)table.Back + 12), *(int*)((nint)table.Back + 16));
		}
	}
}
