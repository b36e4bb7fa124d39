/*
 * Fetches information on the monitor of one output with a single escape issued in the constructor,
 * after writing the output index into the input block. The getters only read the stored reply:
 * MonitorFlags and MonitorType return its fields, and EDID copies its first lEDIDSize bytes into a
 * new byte array on every read, empty when the size is 0.
 */
using System;

namespace Matrox.PowerDesk.Escapes
{
	public class MonitorInfo {
		private Escape mpoEscape;
		unsafe private GetMonitorInfoIn *mpoIn;
		unsafe private GetMonitorInfoOut *mpoOut;

		public MonitorInfo(string psAttachedDisplayName, int iOutputIndex) {
			unsafe {
				mpoEscape = new Escape(psAttachedDisplayName);
				Escape.Allocate(262154, out mpoIn, out mpoOut);
				mpoIn->ulOutputIndex = iOutputIndex;
				mpoEscape.Call((BasicEscapeIn *)mpoIn, (BasicEscapeOut *)mpoOut);
			}
		}

		public const int MONITORINFOFLAG_ADJUSTABLE = 1;

		public const int MONITORINFOTYPE_UNKNOWN = 1;
		public const int MONITORINFOTYPE_CRT = 2;
		public const int MONITORINFOTYPE_TV = 3;
		public const int MONITORINFOTYPE_FLATPANEL = 4;

		public int MonitorFlags {
			get {
				unsafe {
					return mpoOut->lMonitorFlags;
				}
			}
		}
		public int MonitorType {
			get {
				unsafe {
					return mpoOut->lMonitorType;
				}
			}
		}
		public Array EDID {
			get {
				unsafe {
					int iIndex;
					byte[] oEDIDArray = new byte[mpoOut->lEDIDSize];
					for (iIndex = 0; iIndex < mpoOut->lEDIDSize; ++iIndex) {
						oEDIDArray[iIndex] = mpoOut->lEDID[iIndex];
					}
					return oEDIDArray;
				}
			}
		}
	}


} 
