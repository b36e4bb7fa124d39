using System;
using System.Runtime.InteropServices;

/// <summary>
/// Mask bits at offset 24: Enabled 1 (offset 28), Size 2 (32), Selected 4 (36), Weight 16 (44),
/// Depth 32 (48).
/// </summary>
public class LayoutRecord
{
	private SafeCommandGate gate;

	public LayoutRecord(string psAttachedDisplayName, uint hFeature, int fDestinations)
	{
		gate = new SafeCommandGate(psAttachedDisplayName, hFeature, fDestinations);
	}

	[return: MarshalAs(UnmanagedType.U1)]
	public bool IsFull()
	{
		return gate.Release();
	}

	[return: MarshalAs(UnmanagedType.U1)]
	public bool IsLocked()
	{
		return gate.Reset();
	}

	[return: MarshalAs(UnmanagedType.U1)]
	public bool IsVisible()
	{
		return gate.Acquire();
	}

	public Array GetItems()
	{
		return gate.GetItems();
	}

	public unsafe int Size
	{
		get
		{
			// Size reads the input block, not the offset 32 its setter writes.
			return *(int*)gate.InputBlock;
		}
		set
		{
			*(int*)((nint)gate.OutputBlock + 32) = value;
			*(int*)((nint)gate.OutputBlock + 24) |= 2;
		}
	}

	public unsafe bool Enabled
	{
		set
		{
			*(int*)((nint)gate.OutputBlock + 28) = (value ? 1 : 0);
			*(int*)((nint)gate.OutputBlock + 24) |= 1;
		}
	}

	public unsafe bool Selected
	{
		set
		{
			*(int*)((nint)gate.OutputBlock + 36) = (value ? 1 : 0);
			*(int*)((nint)gate.OutputBlock + 24) |= 4;
		}
	}

	public unsafe int Weight
	{
		set
		{
			*(int*)((nint)gate.OutputBlock + 44) = value;
			*(int*)((nint)gate.OutputBlock + 24) |= 16;
		}
	}

	public unsafe int Depth
	{
		set
		{
			*(int*)((nint)gate.OutputBlock + 48) = value;
			*(int*)((nint)gate.OutputBlock + 24) |= 32;
		}
	}
}
