using System;
using System.Runtime.InteropServices;

namespace Matrox.PowerDesk.Escapes
{
	/// <summary>
	/// Sends one escape block to the driver of a display through gdi32.
	/// </summary>
	internal class Escape
	{
		private string mpsAttachedDisplayName;

		/// <param name="psAttachedDisplayName">The display name, primary if null.</param>
		public Escape(string psAttachedDisplayName)
		{
			mpsAttachedDisplayName = psAttachedDisplayName;
		}

		public unsafe void Call(BasicEscapeIn* poIn, BasicEscapeOut* poOut)
		{
			Call(mpsAttachedDisplayName, poIn, poOut);
		}

		/// <summary>
		/// Opens a DC for the display, sends the block with the escape code and sizes of its header,
		/// and deletes the DC. The output block is cleared first, so a call that fails reads as
		/// empty.
		/// </summary>
		internal static unsafe void Call(string psAttachedDisplayName, BasicEscapeIn* poIn, void* poOut)
		{
			new Span<byte>(poOut, (int)poIn->lSizeOfOutputBlock).Clear();
			IntPtr hDC = Gdi32.CreateDC(psAttachedDisplayName ?? "DISPLAY", null, null, IntPtr.Zero);
			if (hDC == IntPtr.Zero)
				return;
			Gdi32.ExtEscape(hDC, poIn->lEscapeID, (int)poIn->lSizeOfInputBlock, (byte*)poIn, (int)poIn->lSizeOfOutputBlock, (byte*)poOut);
			Gdi32.DeleteDC(hDC);
		}

		/// <summary>
		/// Allocates both blocks zeroed and fills the header of the input block.
		/// </summary>
		internal static unsafe void Allocate<TIn, TOut>(int lEscapeID, out TIn* poIn, out TOut* poOut) where TIn : unmanaged where TOut : unmanaged
		{
			poIn = (TIn*)NativeMemory.AllocZeroed((nuint)sizeof(TIn));
			poOut = (TOut*)NativeMemory.AllocZeroed((nuint)sizeof(TOut));
			((BasicEscapeIn*)poIn)->lEscapeID = lEscapeID;
			((BasicEscapeIn*)poIn)->lSizeOfInputBlock = (uint)sizeof(TIn);
			((BasicEscapeIn*)poIn)->lSizeOfOutputBlock = (uint)sizeof(TOut);
		}
	}
}
