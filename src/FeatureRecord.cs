using System;
using System.Runtime.InteropServices;

public class FeatureRecord
{
	private SafeCommandGate gate;

	public FeatureRecord(string psAttachedDisplayName, uint hFeature, int fDestinations)
	{
		gate = new SafeCommandGate(psAttachedDisplayName, hFeature, fDestinations);
	}

	public Array GetItems()
	{
		return gate.GetItems();
	}

	public unsafe int Identifier
	{
		get
		{
			// Reads offset 0 of the input block, not the output-block field the setter writes.
			return *(int*)gate.InputBlock;
		}
		// Writes offset 28, then ORs bit 1 into the mask at offset 24, keeping bits set by other
		// setters.
		set
		{
			*(int*)((nint)gate.OutputBlock + 28) = value;
			*(int*)((nint)gate.OutputBlock + 24) |= 1;
		}
	}

	public unsafe bool Active
	{
		set
		{
			*(int*)((nint)gate.OutputBlock + 32) = (value ? 1 : 0);
			*(int*)((nint)gate.OutputBlock + 24) |= 2;
		}
	}

	[return: MarshalAs(UnmanagedType.U1)]
	public bool IsReady()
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
}
