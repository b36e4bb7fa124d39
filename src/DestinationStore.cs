using System;
using System.Runtime.InteropServices;

/// <summary>
/// This class flags its fields with high mask bits: 65536 for Identifier, 131072 for Length, 262144
/// for Depth (bits 16 to 18).
/// </summary>
public class DestinationStore
{
	private SafeCommandGate gate;

	public DestinationStore(string psAttachedDisplayName, uint hFeature, int fDestinations)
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
			// Reads the input block, not offset 28 written by the setter.
			return *(int*)gate.InputBlock;
		}
		set
		{
			*(int*)((nint)gate.OutputBlock + 28) = value;
			*(int*)((nint)gate.OutputBlock + 24) |= 65536;
		}
	}

	public unsafe int Length
	{
		set
		{
			*(int*)((nint)gate.OutputBlock + 32) = value;
			*(int*)((nint)gate.OutputBlock + 24) |= 131072;
		}
	}

	public unsafe int Depth
	{
		set
		{
			*(int*)((nint)gate.OutputBlock + 36) = value;
			*(int*)((nint)gate.OutputBlock + 24) |= 262144;
		}
	}
}
