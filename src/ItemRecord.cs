public class ItemRecord
{
	private SlotTable table;

	public ItemRecord(string psAttachedDisplayName, uint hFeature, int iSource)
	{
		table = new SlotTable(psAttachedDisplayName, hFeature, iSource);
	}

	/// <summary>
	/// Read-only value at offset 20 of the table's back block.
	/// </summary>
	public unsafe int Capacity
	{
		get
		{
			return *(int*)((nint)table.Back + 20);
		}
	}
}
