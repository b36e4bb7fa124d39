using System;
using System.Drawing;
using System.Runtime.InteropServices;

public class RectangleRecord
{
	private RetryGate gate;

	public RectangleRecord(string psAttachedDisplayName, uint hFeature, int fSources)
	{
		gate = new RetryGate(psAttachedDisplayName, hFeature, fSources);
	}

	public Array GetItems()
	{
		return gate.GetItems();
	}

	public unsafe int Weight
	{
		get
		{
			return *(int*)gate.InputBlock;
		}
		// Weight goes to offset 44 and is flagged with mask bit 2.
		set
		{
			*(int*)((nint)gate.OutputBlock + 44) = value;
			*(int*)((nint)gate.OutputBlock + 24) |= 2;
		}
	}

	/// <summary>
	/// Right and Bottom are X+Width and Y+Height: Rectangle(10, 20, 100, 50) stores 10, 20, 110, 70
	/// at offsets 28 to 40.
	/// </summary>
	public unsafe Rectangle Bounds
	{
		set
		{
			*(int*)((nint)gate.OutputBlock + 40) = value.Bottom;
			*(int*)((nint)gate.OutputBlock + 28) = value.Left;
			*(int*)((nint)gate.OutputBlock + 36) = value.Right;
			*(int*)((nint)gate.OutputBlock + 32) = value.Top;
			*(int*)((nint)gate.OutputBlock + 24) |= 1;
		}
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
}
