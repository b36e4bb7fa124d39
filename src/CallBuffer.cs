using System;
using System.Runtime.InteropServices;

public class CallBuffer
{
	private NativeChannel channel;

	private unsafe NativeCommand* command;

	private unsafe NativeResult* result;

	public unsafe CallBuffer(string psAttachedDisplayName)
	{
		command = (NativeCommand*)Marshal.AllocHGlobal(12);
		// 132 bytes fit a four-byte count plus 32 four-byte entries.
		result = (NativeResult*)Marshal.AllocHGlobal(132);
		channel = new NativeChannel(psAttachedDisplayName);
		*(int*)command = 262150;
		*(int*)((nint)command + 4) = 12;
		*(int*)((nint)command + 8) = 132;
		// The size fields written into the command, 12 and 132, match the two allocations above.
		channel.Call((NativeRequest*)command, (NativeReply*)result);
	}

	public unsafe Array ToArray()
	{
		int[] array = new int[*(int*)result];
		array.Initialize();
		for (int index = 0; index < *(int*)result; index++)
		{
			array[index] = *(int*)(index * 4 + (nint)result + 4);
		}
		return array;
	}
}
