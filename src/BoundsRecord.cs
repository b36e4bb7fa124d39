using System;
using System.Runtime.InteropServices;

/// <summary>
/// Each setter fills its own field and one mask bit at offset 24: Enabled 1, Weight 2, Height 4,
/// Visible 8.
/// </summary>
public class BoundsRecord
{
	private RetryGate gate;

	public BoundsRecord(string psAttachedDisplayName, uint hFeature, int fSources)
	{
		gate = new RetryGate(psAttachedDisplayName, hFeature, fSources);
	}

	[return: MarshalAs(UnmanagedType.U1)]
	public bool IsDirty()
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

	public unsafe int Weight
	{
		get
		{
			// Reads the input block, not offset 32 where the setter stores Weight.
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

	public unsafe int Height
	{
		set
		{
			*(int*)((nint)gate.OutputBlock + 36) = value;
			*(int*)((nint)gate.OutputBlock + 24) |= 4;
		}
	}

	public unsafe bool Visible
	{
		set
		{
			*(int*)((nint)gate.OutputBlock + 40) = (value ? 1 : 0);
			*(int*)((nint)gate.OutputBlock + 24) |= 8;
		}
	}
}
