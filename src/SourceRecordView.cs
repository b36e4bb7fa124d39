using System;
using System.Runtime.InteropServices;

public class SourceRecordView
{
	private SafeCommandGate gate;

	public SourceRecordView(string psAttachedDisplayName, uint hFeature, int fSources)
	{
		gate = new SafeCommandGate(psAttachedDisplayName, hFeature, fSources);
	}

	[return: MarshalAs(UnmanagedType.U1)]
	public bool IsReadOnly()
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
			// Reads the input block's first int, separate from offset 28 written by the setter.
			return *(int*)gate.InputBlock;
		}
		set
		{
			*(int*)((nint)gate.OutputBlock + 28) = value;
			*(int*)((nint)gate.OutputBlock + 24) |= 1;
		}
	}

	public unsafe bool Enabled
	{
		// Stores 1 or 0 at offset 36; mask bit 4 marks it without clearing bit 1.
		set
		{
			*(int*)((nint)gate.OutputBlock + 36) = (value ? 1 : 0);
			*(int*)((nint)gate.OutputBlock + 24) |= 4;
		}
	}
}
