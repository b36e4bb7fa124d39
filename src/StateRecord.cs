public class StateRecord
{
	private SlotTable table;

	public StateRecord(string psAttachedDisplayName, uint hFeature, int fSources)
	{
		table = new SlotTable(psAttachedDisplayName, hFeature, fSources);
	}

	/// <summary>
	/// Only an exact 1 reads as true, here and in IsSelected; any other value, even nonzero, is
	/// false.
	/// </summary>
	public unsafe bool IsEnabled
	{
		get
		{
			return *(int*)((nint)table.Back + 4) == 1;
		}
	}

	public unsafe int Mode
	{
		get
		{
			return *(int*)((nint)table.Back + 8);
		}
	}

	public unsafe int Level
	{
		get
		{
			return *(int*)((nint)table.Back + 12);
		}
	}

	public unsafe bool IsSelected
	{
		get
		{
			return *(int*)((nint)table.Back + 16) == 1;
		}
	}
}
