/*
 * Reads the standard video timing for one standard index from the driver. Assigning Index writes
 * the index into the input block and issues the escape. Every other getter only reads a field of
 * the output block left by the latest call. IndexValid reports whether the driver set that block's
 * validity flag to 1 for the index just written.
 */
using System;

namespace Matrox.PowerDesk.Escapes
{
	public class EnumStdVidParms {
		private Escape mpoEscape;
		unsafe private EnumStdVidParmsIn *mpoIn;
		unsafe private EnumStdVidParmsOut *mpoOut;

		public EnumStdVidParms(string psAttachedDisplayName) {
			unsafe {
				mpoEscape = new Escape(psAttachedDisplayName);
				Escape.Allocate(262155, out mpoIn, out mpoOut);
			}
		}

		public bool IndexValid
		{
			get {
				unsafe
				{
					return (mpoOut->lIndexValid == 1);
				}
			} 
		}
		public int VRefresh_Hz {
			get {
				unsafe {
					return mpoOut->iVRefresh_Hz;
				}
			}
		}
		public int HRefresh_kHz {
			get {
				unsafe {
					return mpoOut->iHRefresh_kHz;
				}
			}
		}
		public int PixelClock_kHz {
			get {
				unsafe {
					return mpoOut->iPixelClock_kHz;
				}
			}
		}
		public int HFrontPorch_Pix {
			get {
				unsafe {
					return mpoOut->iHFrontPorch_Pix;
				}
			}
		}
		public int HSync_Pix {
			get {
				unsafe {
					return mpoOut->iHSync_Pix;
				}
			}
		}
		public int HBackPorch_Pix {
			get {
				unsafe {
					return mpoOut->iHBackPorch_Pix;
				}
			}
		}
		public int HOverscan_Pix {
			get {
				unsafe {
					return mpoOut->iHOverscan_Pix;
				}
			}
		}
		public int VFrontPorch_Lines {
			get {
				unsafe {
					return mpoOut->iVFrontPorch_Lines;
				}
			}
		}
		public int VSync_Lines {
			get {
				unsafe {
					return mpoOut->iVSync_Lines;
				}
			}
		}
		public int VBackPorch_Lines {
			get {
				unsafe {
					return mpoOut->iVBackPorch_Lines;
				}
			}
		}
		public int VOverscan_Lines {
			get {
				unsafe {
					return mpoOut->iVOverscan_Lines;
				}
			}
		}
		public int SignalMode {
			get {
				unsafe {
					return mpoOut->iSignalMode;
				}
			}
		}
		/// <summary>
		/// These are bit flags within SignalMode: a SignalMode of 5 has bits 1 and 4 set, meaning
		/// interlaced with positive horizontal sync.
		/// </summary>
		public const int VIDSIGNALMODE_INTERLACED = 1;
		public const int VIDSIGNALMODE_OVERSCAN = 2;
		public const int VIDSIGNALMODE_HSYNCPOLPOS = 4;
		public const int VIDSIGNALMODE_VSYNCPOLPOS = 8;

		public const int MODETYPE_TVOUT = 1;
		/// <summary>
		/// The mask and the format values line up: ANDing a mode type with 2 leaves either 2,
		/// MODETYPE_TVOUT_NTSC, or 0, MODETYPE_TVOUT_PAL.
		/// </summary>
		public const int MODETYPE_TVOUT_FORMATMASK = 2;
		public const int MODETYPE_TVOUT_NTSC = 2;
		public const int MODETYPE_TVOUT_PAL  = 0;
		public const int MODETYPE_USE_2ND_CRTC = 16;
		public const int MODETYPE_USE_CCIR_656 = 32;
		public const int MODETYPE_DISABLE = 64;
		public const int MODETYPE_CLONE_FEATURE_ENABLED = 128;

		/// <summary>
		/// Reading Index returns the last value written, not one checked by the driver.
		/// </summary>
		public int Index
		{
			get {
				unsafe {
					return mpoIn->iStandardIndex;
				}
			}
			set {
				unsafe {
					mpoIn->iStandardIndex = value;
					mpoEscape.Call((BasicEscapeIn *)mpoIn, (BasicEscapeOut *)mpoOut);
				}
			}
		}
	}
} 
