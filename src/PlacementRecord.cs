using System;
using System.Drawing;
using System.Runtime.InteropServices;

public class PlacementRecord
{
	private RetryGate gate;

	public PlacementRecord(string psAttachedDisplayName, uint hFeature, int fSources)
	{
		gate = new RetryGate(psAttachedDisplayName, hFeature, fSources);
	}

	[return: MarshalAs(UnmanagedType.U1)]
	public bool IsOpen()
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

	public unsafe int Size
	{
		get
		{
			// Size reads the input block, while the setter writes offset 28 with mask bit 1.
			return *(int*)gate.InputBlock;
		}
		set
		{
			*(int*)((nint)gate.OutputBlock + 28) = value;
			*(int*)((nint)gate.OutputBlock + 24) |= 1;
		}
	}

	public unsafe int Weight
	{
		set
		{
			*(int*)((nint)gate.OutputBlock + 32) = value;
			*(int*)((nint)gate.OutputBlock + 24) |= 2;
		}
	}

	/// <summary>
	/// X goes to offset 36 and Y to 40; one mask bit, 4, covers both.
	/// </summary>
	public unsafe Point Location
	{
		set
		{
			*(int*)((nint)gate.OutputBlock + 36) = value.X;
			*(int*)((nint)gate.OutputBlock + 40) = value.Y;
			*(int*)((nint)gate.OutputBlock + 24) |= 4;
		}
	}
}
