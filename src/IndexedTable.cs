using System;

public class IndexedTable
{
	private NativeChannel channel;

	private unsafe NativeEntry* entry;

	private unsafe NativeTable* table;

	/// <summary>
	/// First int is the count; entries follow, so a count of 3 reads offsets 4, 8, 12.
	/// </summary>
	public unsafe Array ToArray()
	{
		int[] array = new int[*(int*)table];
		array.Initialize();
		for (int index = 0; index < *(int*)table; index++)
		{
			array[index] = *(int*)(index * 4 + (nint)table + 4);
		}
		return array;
	}
}
