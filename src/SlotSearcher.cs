using System.Runtime.InteropServices;

public class SlotSearcher
{
	private NativeChannel channel;

	private unsafe NativeSlotA* slotA;

	private unsafe NativeSlotB* slotB;

	[return: MarshalAs(UnmanagedType.U1)]
	private unsafe bool ContainsSlot(int value)
	{
		// Scans the 32 ints at offsets 16 through 140; stops at the first match, false if none.
		int offset = 16;
		bool found = false;
		while (offset < 144)
		{
			found = *(int*)((nint)slotA + offset) == value;
			offset += 4;
			if (found)
			{
				break;
			}
		}
		return found;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	private unsafe bool ContainsSlotEntry(int value)
	{
		// Same scan over slotA as ContainsSlot.
		int offset = 16;
		bool found = false;
		while (offset < 144)
		{
			found = *(int*)((nint)slotA + offset) == value;
			offset += 4;
			if (found)
			{
				break;
			}
		}
		return found;
	}
}
