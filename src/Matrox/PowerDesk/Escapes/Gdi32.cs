using System;
using System.Runtime.InteropServices;

namespace Matrox.PowerDesk.Escapes
{
	/// <summary>
	/// The gdi32 calls that reach the display driver. Where gdi32 does not exist, the build
	/// compiles stubs/Gdi32.cs in this file's place.
	/// </summary>
	internal static class Gdi32
	{
		[DllImport("gdi32.dll", CharSet = CharSet.Unicode)]
		public static extern IntPtr CreateDC(string lpszDriver, string lpszDevice, string lpszOutput, IntPtr lpInitData);

		[DllImport("gdi32.dll")]
		public static extern unsafe int ExtEscape(IntPtr hdc, int nEscape, int cbInput, byte* lpszInData, int cbOutput, byte* lpszOutData);

		[DllImport("gdi32.dll")]
		[return: MarshalAs(UnmanagedType.Bool)]
		public static extern bool DeleteDC(IntPtr hdc);
	}
}
