using System;
using System.Runtime.InteropServices;

public class DestinationRecord
{
	private SafeCommandGate gate;

	public DestinationRecord(string psAttachedDisplayName, uint hFeature, int fDestinations)
	{
		gate = new SafeCommandGate(psAttachedDisplayName, hFeature, fDestinations);
	}

	[return: MarshalAs(UnmanagedType.U1)]
	public bool IsFull()
	{
		return gate.Acquire();
	}

	[return: MarshalAs(UnmanagedType.U1)]
	public bool IsLocked()
	{
		return gate.Reset();
	}

	[return: MarshalAs(UnmanagedType.U1)]
	public bool IsVisible()
	{
		return gate.Release();
	}

	public Array GetItems()
	{
		return gate.GetItems();
	}

	public unsafe int Identifier
	{
		get
		{
			// Reads the input block's first int, not offset 28 where the setter writes.
			return *(int*)gate.InputBlock;
		}
		// Bit 1 of the mask at offset 24 flags the new identifier.
		set
		{
			*(int*)((nint)gate.OutputBlock + 28) = value;
			*(int*)((nint)gate.OutputBlock + 24) |= 1;
		}
	}
}
