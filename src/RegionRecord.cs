using System;
using System.Drawing;
using System.Runtime.InteropServices;

public class RegionRecord
{
	private SafeCommandGate gate;

	public RegionRecord(string psAttachedDisplayName, uint hFeature, int fDestinations)
	{
		gate = new SafeCommandGate(psAttachedDisplayName, hFeature, fDestinations);
	}

	[return: MarshalAs(UnmanagedType.U1)]
	public bool IsEmpty()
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

	/// <summary>
	/// Read-only here; it comes from the first int of the input block.
	/// </summary>
	public unsafe int Identifier
	{
		get
		{
			return *(int*)gate.InputBlock;
		}
	}

	/// <summary>
	/// Stores Left, Top, Right, Bottom at offsets 44, 48, 52, 56 under mask bit 2; Rectangle(5, 5,
	/// 100, 50) writes 5, 5, 105, 55.
	/// </summary>
	public unsafe Rectangle Bounds
	{
		set
		{
			*(int*)((nint)gate.OutputBlock + 56) = value.Bottom;
			*(int*)((nint)gate.OutputBlock + 48) = value.Top;
			*(int*)((nint)gate.OutputBlock + 44) = value.Left;
			*(int*)((nint)gate.OutputBlock + 52) = value.Right;
			*(int*)((nint)gate.OutputBlock + 24) |= 2;
		}
	}

	public unsafe bool Enabled
	{
		set
		{
			*(int*)((nint)gate.OutputBlock + 60) = (value ? 1 : 0);
			*(int*)((nint)gate.OutputBlock + 24) |= 4;
		}
	}
}
