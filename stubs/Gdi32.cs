// The display driver's stand-in. It is not gdi32 and not a driver: the build compiles this file
// in place of Gdi32.cs in the Escapes folder where gdi32 does not exist, so that the
// classes can run. It knows two displays, \\.\DISPLAY1 (the primary, "DISPLAY") and
// \\.\DISPLAY2, one adapter each, keeps a plain state for each, and answers the escapes the
// classes send from that state, from what the blocks carry and from a small fixed device
// description: two outputs (1, a monitor with a 128-byte EDID, and 2, a TV), four standard
// video timings and six features.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Text;

namespace Matrox.PowerDesk.Escapes
{
	internal static class Gdi32
	{
		private static readonly Dictionary<IntPtr, DisplayDriver> s_oDCs = new Dictionary<IntPtr, DisplayDriver>();
		private static int s_iLastDC;

		/// <summary>
		/// Gives a DC for "DISPLAY" (the primary) or a display name the stand-in knows, else none.
		/// </summary>
		public static IntPtr CreateDC(string lpszDriver, string lpszDevice, string lpszOutput, IntPtr lpInitData)
		{
			DisplayDriver oDriver = DisplayDriver.Find(lpszDriver);
			if (oDriver == null)
				return IntPtr.Zero;
			IntPtr hDC = new IntPtr(++s_iLastDC);
			s_oDCs.Add(hDC, oDriver);
			return hDC;
		}

		/// <summary>
		/// Hands the blocks to the display's driver; on no DC it fails and writes nothing.
		/// </summary>
		public static unsafe int ExtEscape(IntPtr hdc, int nEscape, int cbInput, byte* lpszInData, int cbOutput, byte* lpszOutData)
		{
			DisplayDriver oDriver;
			if (!s_oDCs.TryGetValue(hdc, out oDriver))
				return -1;
			return oDriver.Escape(nEscape, lpszInData, lpszOutData) ? 1 : 0;
		}

		public static bool DeleteDC(IntPtr hdc)
		{
			return s_oDCs.Remove(hdc);
		}
	}

	/// <summary>
	/// The state of one display's adapter in the stand-in, and its answers to the escapes.
	/// </summary>
	internal class DisplayDriver
	{
		// The device description
		private static readonly int[] s_alAdapterSupported = { 1, 2, 3, 4, 5, 6, 7, 8, 9, 10, 11, 12, 13, 14 };
		private static readonly int[] s_alAdapterAdjustable = { 2, 3, 4, 5, 6, 7, 8, 9, 10, 11, 12, 13, 14 };
		private static readonly int[] s_alDisplaySupported = { 1, 2, 3, 4, 5, 6 };
		private static readonly int[] s_alDisplayAdjustable = { 1, 2, 3, 4, 5 };
		private const int MONITOR_OUTPUT = 1;
		private const int TV_OUTPUT = 2;
		private const int PIXEL_DEPTH = 32;

		/// <summary>
		/// Standard video timings (VESA DMT): pixel clock in kHz, then horizontal active, front
		/// porch, sync and back porch in pixels, vertical ones in lines, and the signal mode.
		/// </summary>
		private static readonly int[][] s_aaiTimings =
		{
			new[] { 25175, 640, 16, 96, 48, 480, 10, 2, 33, 0 },
			new[] { 40000, 800, 40, 128, 88, 600, 1, 4, 23, Escapes.EnumStdVidParms.VIDSIGNALMODE_HSYNCPOLPOS | Escapes.EnumStdVidParms.VIDSIGNALMODE_VSYNCPOLPOS },
			new[] { 65000, 1024, 24, 136, 160, 768, 3, 6, 29, 0 },
			new[] { 108000, 1280, 48, 112, 248, 1024, 1, 3, 38, Escapes.EnumStdVidParms.VIDSIGNALMODE_HSYNCPOLPOS | Escapes.EnumStdVidParms.VIDSIGNALMODE_VSYNCPOLPOS },
		};

		/// <summary>
		/// A feature: its ID and instance handles, the source and destination combinations it
		/// supports, its supported and adjustable attribute masks, and where each attribute's
		/// values stand, as (bit, first int, int count) from +28 of a Set input and +4 of a Get
		/// output.
		/// </summary>
		private class Feature
		{
			public int iID;
			public uint[] ahHandles;
			public int[] afSources;
			public int[] afDestinations;
			public int lSourceSupported, lSourceAdjustable, lDestinationSupported, lDestinationAdjustable;
			public int[] aiSourceFields, aiDestinationFields;
			public int[] alSourceStart, alDestinationStart;
			public int fStartDestinations;
		}
		private static readonly Feature[] s_aoFeatures =
		{
			new Feature { iID = 1, ahHandles = new uint[] { 0x101 }, afSources = new[] { 1 }, afDestinations = new[] { 2 },
				lDestinationSupported = 3, lDestinationAdjustable = 3, aiDestinationFields = new[] { 1, 0, 1, 2, 1, 1 },
				alDestinationStart = new[] { SetCloneDestinationsAttributes.CLONE_METHOD_MAXQUALITY, 1 } },
			new Feature { iID = 2, ahHandles = new uint[] { 0x201, 0x202 }, afSources = new[] { 1, 2 }, afDestinations = new[] { 1, 2, 3 },
				lSourceSupported = 3, lSourceAdjustable = 3, aiSourceFields = new[] { 1, 0, 4, 2, 4, 1 },
				alSourceStart = new[] { 0, 0, 640, 480, SetZoomSourcesAttributes.DHZOOM_PANNINGSTYLE_NONE },
				lDestinationSupported = 1, lDestinationAdjustable = 1, aiDestinationFields = new[] { 1, 0, 1 },
				alDestinationStart = new[] { SetZoomDestinationsAttributes.DHZOOM_FILTERING_BILINEAR } },
			new Feature { iID = 3, ahHandles = new uint[] { 0x301 }, afSources = new[] { 1 }, afDestinations = new[] { 2 },
				lSourceSupported = 7, lSourceAdjustable = 7, aiSourceFields = new[] { 1, 0, 1, 2, 1, 1, 4, 2, 1 },
				alSourceStart = new[] { 1, SetDVDMaxSourcesAttributes.DVDMAX_ASPECTRATIO_DONT_PRESERVE, SetDVDMaxSourcesAttributes.DVDMAX_SYNCMETHOD_ONPAGEFLIP },
				lDestinationSupported = 3, lDestinationAdjustable = 1, aiDestinationFields = new[] { 1, 0, 1, 2, 1, 1 },
				alDestinationStart = new[] { SetDVDMaxDestinationsAttributes.DVDMAX_ASPECTRATIO_4X3, 0 } },
			new Feature { iID = 4, ahHandles = new uint[] { 0x401 }, afSources = new[] { 1, 2 }, afDestinations = new[] { 1, 2 },
				lSourceSupported = 7, lSourceAdjustable = 6, aiSourceFields = new[] { 1, 0, 1, 2, 1, 1, 4, 2, 2 },
				alSourceStart = new[] { SetPixelTouchSourcesAttributes.PIXELTOUCH_ZOOMx2 | SetPixelTouchSourcesAttributes.PIXELTOUCH_ZOOMx4, SetPixelTouchSourcesAttributes.PIXELTOUCH_ZOOMx2, 0, 0 },
				lDestinationSupported = 0x70000, lDestinationAdjustable = 0x60000, aiDestinationFields = new[] { 0x10000, 0, 1, 0x20000, 1, 1, 0x40000, 2, 1 },
				alDestinationStart = new[] { SetPixelTouchDestinationsAttributes.PIXELTOUCH_TYPE_HARDWARE, SetPixelTouchDestinationsAttributes.PIXELTOUCH_TYPE_HARDWARE, SetPixelTouchDestinationsAttributes.PIXELTOUCH_PANNINGSTYLE_NONE } },
			new Feature { iID = 5, ahHandles = new uint[] { 0x501 }, afSources = new int[0], afDestinations = new[] { 2 },
				lDestinationSupported = 7, lDestinationAdjustable = 6, aiDestinationFields = new[] { 1, 0, 4, 2, 4, 4, 4, 8, 1 },
				alDestinationStart = new[] { 0, 0, 720, 480, 36, 24, 684, 456, 0 }, fStartDestinations = 2 },
			new Feature { iID = 6, ahHandles = new uint[] { 0x601 }, afSources = new int[0], afDestinations = new[] { 1 },
				lDestinationSupported = 63, lDestinationAdjustable = 55, aiDestinationFields = new[] { 1, 0, 1, 2, 1, 1, 4, 2, 1, 8, 3, 1, 16, 4, 1, 32, 5, 1 },
				alDestinationStart = new[] { 0, 60, 0, 1, 0, 0 }, fStartDestinations = 1 },
		};

		private static Feature FindFeature(uint hFeature)
		{
			foreach (Feature oFeature in s_aoFeatures)
				if (Array.IndexOf(oFeature.ahHandles, hFeature) >= 0)
					return oFeature;
			return null;
		}

		private static readonly Dictionary<string, DisplayDriver> s_oDisplays = new Dictionary<string, DisplayDriver>(StringComparer.OrdinalIgnoreCase)
		{
			{ @"\\.\DISPLAY1", new DisplayDriver() },
			{ @"\\.\DISPLAY2", new DisplayDriver() },
		};

		public static DisplayDriver Find(string psDisplay)
		{
			DisplayDriver oDriver;
			s_oDisplays.TryGetValue(psDisplay == "DISPLAY" ? @"\\.\DISPLAY1" : psDisplay ?? "", out oDriver);
			return oDriver;
		}

		// The state of this display's adapter
		private readonly int[] maiWidth = { 0, 1280, 720 };
		private readonly int[] maiHeight = { 0, 1024, 480 };
		private readonly int[] manHints = new int[5];
		private string msProcessName = "";
		public uint uWndTrackEnabled;
		private readonly Dictionary<uint, int> moFeatureDestinations = new Dictionary<uint, int>();
		private readonly List<uint> moStackOrder = new List<uint>();
		private readonly Dictionary<(uint, bool, int), int[]> moFeatureValues = new Dictionary<(uint, bool, int), int[]>();

		private DisplayDriver()
		{
			foreach (Feature oFeature in s_aoFeatures)
				foreach (uint hFeature in oFeature.ahHandles)
				{
					moFeatureDestinations[hFeature] = oFeature.fStartDestinations;
					moStackOrder.Add(hFeature);
				}
		}

		/// <summary>
		/// Answers one escape; false for an escape code the stand-in does not answer.
		/// </summary>
		public unsafe bool Escape(int nEscape, byte* pIn, byte* pOut)
		{
			switch (nEscape)
			{
				case 262144: ListInts(s_alAdapterSupported, pOut); return true;
				case 262150: ListInts(s_alAdapterAdjustable, pOut); return true;
				case 262147: ListInts(s_alDisplaySupported, pOut); return true;
				case 262148: ListInts(s_alDisplayAdjustable, pOut); return true;
				case 262156:
				case 262157: ListInts(((FindSupportedOutputAttributesIn*)pIn)->ulOutputIndex == TV_OUTPUT ? new[] { DeviceAttributeID.OUTPUTATTRIBUTEID_TVSTANDARD } : new int[0], pOut); return true;
				case 262145:
				case 262149:
				case 262158: return true;
				case 262146: return SetAdapterAttributes((SetAdapterAttributesIn*)pIn, (SetAdapterAttributesOut*)pOut);
				case 262151: return SetDisplayAttributes((SetDisplayAttributesIn*)pIn, (SetDisplayAttributesOut*)pOut);
				case 262159: SetOutputAttributes((SetOutputAttributesIn*)pIn, (SetOutputAttributesOut*)pOut); return true;
				case 262152: EnumDisplayOutputs((EnumDisplayOutputsIn*)pIn, (EnumDisplayOutputsOut*)pOut); return true;
				case 262153: GetOutputInfo(((GetOutputInfoIn*)pIn)->ulOutputIndex, (GetOutputInfoOut*)pOut); return true;
				case 262154: GetMonitorInfo(((GetMonitorInfoIn*)pIn)->ulOutputIndex, (GetMonitorInfoOut*)pOut); return true;
				case 262155: EnumStdVidParms(((EnumStdVidParmsIn*)pIn)->iStandardIndex, (EnumStdVidParmsOut*)pOut); return true;
				case 262160: ((IsFeatureSupportedOut*)pOut)->lSupported = Array.Exists(s_aoFeatures, f => f.iID == ((IsFeatureSupportedIn*)pIn)->iFeatureID) ? 1 : 0; return true;
				case 262161: GetFeatureInstanceHandles(((GetFeatureInstanceHandlesIn*)pIn)->iFeatureID, pOut); return true;
				case 262162: ListInts(FindFeature(((GetFeatureSupportedSourcesIn*)pIn)->hFeature)?.afSources, pOut); return true;
				case 262163: ListInts(FindFeature(((GetFeatureSupportedDestinationsIn*)pIn)->hFeature)?.afDestinations, pOut); return true;
				case 262164: GetFeatureDestinationStack(((GetFeatureDestinationStackIn*)pIn)->iDestination, pOut); return true;
				case 262165: *(int*)pOut = FindFeature(*(uint*)(pIn + 12))?.lSourceSupported ?? 0; return true;
				case 262166: *(int*)pOut = FindFeature(*(uint*)(pIn + 12))?.lDestinationSupported ?? 0; return true;
				case 262167: *(int*)pOut = FindFeature(*(uint*)(pIn + 12))?.lSourceAdjustable ?? 0; return true;
				case 262168: *(int*)pOut = FindFeature(*(uint*)(pIn + 12))?.lDestinationAdjustable ?? 0; return true;
				case 262169: GetFeatureAttributes(pIn, pOut, true); return true;
				case 262170: GetFeatureAttributes(pIn, pOut, false); return true;
				case 262171: SetFeatureAttributes(pIn, pOut, true); return true;
				case 262172: SetFeatureAttributes(pIn, pOut, false); return true;
				case 262173: SetFeatureActivatedState((SetFeatureActivatedStateIn*)pIn, pOut); return true;
				case 262174: UpdateFeatureOutputs((UpdateFeatureOutputsIn*)pIn, pOut); return true;
				case 262175: GetAppHintsCaps((GetAppHintsCapsOut*)pOut); return true;
				case 262176: new Span<int>(manHints).CopyTo(new Span<int>(pOut, manHints.Length)); return true;
				case 262177: SetAppHints((SetAppHintsIn*)pIn, (SetAppHintsOut*)pOut); return true;
				case 262178: Array.Clear(manHints); return true;
				case 262179: WndTrack((WndTrackIn*)pIn, (WndTrackOut*)pOut); return true;
				case 262180: uWndTrackEnabled = ((IN_WINDOWTRACK*)pIn)->uWndTrackEnabled; return true;
			}
			return false;
		}

		/// <summary>
		/// Writes a count at +0 and the entries from +4, the shape of every list the driver gives.
		/// </summary>
		private static unsafe void ListInts(IList<int> alValues, byte* pOut)
		{
			if (alValues == null)
				return;
			*(int*)pOut = alValues.Count;
			for (int i = 0; i < alValues.Count; ++i)
				((int*)(pOut + 4))[i] = alValues[i];
		}

		private static unsafe void AddTask(DrvCompletionTask* poTask, int lTaskID, int iOutput, int iWidth, int iHeight, int iRefresh)
		{
			poTask->lTaskID = lTaskID;
			poTask->poTaskInfo.ulOutputIndex = iOutput;
			poTask->poTaskInfo.poChange.ulOutputIndex = iOutput;
			poTask->poTaskInfo.poChange.poMode.iDisplayWidth = iWidth;
			poTask->poTaskInfo.poChange.poMode.iDisplayHeight = iHeight;
			poTask->poTaskInfo.poChange.poMode.iPixelDepth = iWidth == 0 ? 0 : PIXEL_DEPTH;
			poTask->poTaskInfo.poChange.poMode.iRefreshRate = iRefresh;
		}

		// Adapter, display and output attributes
		/// <summary>
		/// Whether each of the first lCount IDs of a Set's list is one of alKnown. A list that
		/// names another ID fails the escape before anything is applied.
		/// </summary>
		private static unsafe bool AreKnown(int* alIDs, int lCount, int[] alKnown)
		{
			for (int i = 0; i < Math.Min(lCount, 32); ++i)
				if (Array.IndexOf(alKnown, alIDs[i]) < 0)
					return false;
			return true;
		}

		/// <summary>
		/// Counts the adjustable attributes of the list as applied; a display setup gives a task for each
		/// output of its layouts, with that layout's size, and on Apply becomes those outputs' size.
		/// </summary>
		private unsafe bool SetAdapterAttributes(SetAdapterAttributesIn* poIn, SetAdapterAttributesOut* poOut)
		{
			if (!AreKnown(poIn->alAttributesList, poIn->lNumAttributes, s_alAdapterSupported))
				return false;
			int iTask = 0;
			for (int i = 0; i < Math.Min(poIn->lNumAttributes, 32); ++i)
			{
				int lAttributeID = poIn->alAttributesList[i];
				if (Array.IndexOf(s_alAdapterAdjustable, lAttributeID) < 0)
					continue;
				++poOut->lAppliedAttributes;
				if (lAttributeID != DeviceAttributeID.ADAPTERATTRIBUTEID_DISPLAYSETUP)
					continue;
				for (int iLayout = 0; iLayout < Math.Min(poIn->iNumLayouts, 8); ++iLayout)
					for (int j = 0; j < 4; ++j)
					{
						int iOutput = poIn->oLayouts[iLayout].aiOutputSequence[j];
						if (iOutput != MONITOR_OUTPUT && iOutput != TV_OUTPUT || iTask == 8)
							continue;
						poOut->lTaskID[iTask] = lAttributeID;
						poOut->ulOutputIndex[iTask] = iOutput;
						poOut->poChange[iTask].ulOutputIndex = iOutput;
						poOut->poChange[iTask].poMode.iDisplayWidth = poIn->oLayouts[iLayout].iWidth;
						poOut->poChange[iTask].poMode.iDisplayHeight = poIn->oLayouts[iLayout].iHeight;
						poOut->poChange[iTask].poMode.iPixelDepth = PIXEL_DEPTH;
						poOut->poChange[iTask].poMode.iRefreshRate = 60;
						++iTask;
						if (poIn->fTest == 0)
						{
							maiWidth[iOutput] = poIn->oLayouts[iLayout].iWidth;
							maiHeight[iOutput] = poIn->oLayouts[iLayout].iHeight;
						}
					}
			}
			return true;
		}

		private static unsafe bool SetDisplayAttributes(SetDisplayAttributesIn* poIn, SetDisplayAttributesOut* poOut)
		{
			if (!AreKnown(poIn->alAttributesList, poIn->lNumAttributes, s_alDisplaySupported))
				return false;
			for (int i = 0; i < Math.Min(poIn->lNumAttributes, 32); ++i)
				if (Array.IndexOf(s_alDisplayAdjustable, poIn->alAttributesList[i]) >= 0)
					++poOut->lAppliedAttributes;
			return true;
		}

		/// <summary>
		/// The TV output takes a TV standard, which sets its mode: a task with that mode, and on
		/// Apply the output's size.
		/// </summary>
		private unsafe void SetOutputAttributes(SetOutputAttributesIn* poIn, SetOutputAttributesOut* poOut)
		{
			for (int i = 0; i < Math.Min(poIn->ulAttributeCount, 32); ++i)
			{
				if (poIn->alAttributeIDs[i] != DeviceAttributeID.OUTPUTATTRIBUTEID_TVSTANDARD || poIn->ulOutputIndex != TV_OUTPUT)
					continue;
				int iTVStandard = poIn->iTVStandard;
				if (iTVStandard < DeviceAttributeID.TVSTANDARD_NTSC || iTVStandard > DeviceAttributeID.TVSTANDARD_PAL60)
					continue;
				++poOut->lAppliedAttributes;
				int iHeight = iTVStandard == DeviceAttributeID.TVSTANDARD_NTSC ? 480 : 576;
				AddTask(&poOut->aoCompletedTasks, DeviceAttributeID.OUTPUTATTRIBUTEID_TVSTANDARD, TV_OUTPUT, 720, iHeight, iTVStandard == DeviceAttributeID.TVSTANDARD_PAL ? 50 : 60);
				if (poIn->fTest == 0)
				{
					maiWidth[TV_OUTPUT] = 720;
					maiHeight[TV_OUTPUT] = iHeight;
				}
			}
		}

		// Outputs, monitors and standard video timings
		private static unsafe void EnumDisplayOutputs(EnumDisplayOutputsIn* poIn, EnumDisplayOutputsOut* poOut)
		{
			if (poIn->ulIndex < 0 || poIn->ulIndex > 1)
				return;
			poOut->lIndexValid = 1;
			poOut->ulOutputIndex = poIn->ulIndex == 0 ? MONITOR_OUTPUT : TV_OUTPUT;
		}

		/// <summary>
		/// An output's area is its current size; the TV shows 90 percent of it, centred.
		/// </summary>
		private unsafe void GetOutputInfo(int iOutput, GetOutputInfoOut* poOut)
		{
			if (iOutput != MONITOR_OUTPUT && iOutput != TV_OUTPUT)
				return;
			poOut->rectArea.right = maiWidth[iOutput];
			poOut->rectArea.bottom = maiHeight[iOutput];
			int iMarginX = iOutput == TV_OUTPUT ? maiWidth[iOutput] / 20 : 0;
			int iMarginY = iOutput == TV_OUTPUT ? maiHeight[iOutput] / 20 : 0;
			poOut->rectVisibleArea.left = iMarginX;
			poOut->rectVisibleArea.top = iMarginY;
			poOut->rectVisibleArea.right = maiWidth[iOutput] - iMarginX;
			poOut->rectVisibleArea.bottom = maiHeight[iOutput] - iMarginY;
			poOut->ulCapabilities = (uint)(OutputInfo.OUTPUTCAP_USABLE_FOR_DESKTOP | OutputInfo.OUTPUTCAP_USABLE_FOR_FEATURES);
			if (iOutput == MONITOR_OUTPUT)
				poOut->ulCapabilities |= (uint)(OutputInfo.OUTPUTCAP_OVERLAY | OutputInfo.OUTPUTCAP_GAMMARAMP);
			foreach (KeyValuePair<uint, int> oFeature in moFeatureDestinations)
				if ((oFeature.Value & (1 << (iOutput - 1))) != 0)
					poOut->ulProperties = (uint)OutputInfo.OUTPUTPROP_USED_FOR_FEATURE;
		}

		private static unsafe void GetMonitorInfo(int iOutput, GetMonitorInfoOut* poOut)
		{
			if (iOutput == TV_OUTPUT)
			{
				poOut->lMonitorType = MonitorInfo.MONITORINFOTYPE_TV;
				return;
			}
			if (iOutput != MONITOR_OUTPUT)
				return;
			poOut->lMonitorFlags = MonitorInfo.MONITORINFOFLAG_ADJUSTABLE;
			poOut->lMonitorType = MonitorInfo.MONITORINFOTYPE_CRT;
			poOut->lEDIDSize = 128;
			WriteEDID(poOut->lEDID);
		}

		/// <summary>
		/// The monitor's EDID (version 1.3): an analog CRT whose preferred mode is the last standard
		/// timing, with a name, and a checksum that brings the block's sum to 0.
		/// </summary>
		private static unsafe void WriteEDID(byte* pEDID)
		{
			byte[] abHeader = { 0x00, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0x00, 0x04, 0x43, 0x01, 0x00, 0, 0, 0, 0, 1, 14, 1, 3,
				0x08, 34, 27, 120, 0xEA, 0xEE, 0x91, 0xA3, 0x54, 0x4C, 0x99, 0x26, 0x0F, 0x50, 0x54, 0x21, 0x08, 0x00, 0x81, 0x80 };
			abHeader.CopyTo(new Span<byte>(pEDID, abHeader.Length));
			for (int i = 40; i < 54; ++i)
				pEDID[i] = 0x01;
			int[] aiT = s_aaiTimings[3];
			int iHBlank = aiT[2] + aiT[3] + aiT[4], iVBlank = aiT[6] + aiT[7] + aiT[8];
			byte* p = pEDID + 54;
			p[0] = (byte)(aiT[0] / 10); p[1] = (byte)(aiT[0] / 10 >> 8);
			p[2] = (byte)aiT[1]; p[3] = (byte)iHBlank; p[4] = (byte)((aiT[1] >> 8) << 4 | iHBlank >> 8);
			p[5] = (byte)aiT[5]; p[6] = (byte)iVBlank; p[7] = (byte)((aiT[5] >> 8) << 4 | iVBlank >> 8);
			p[8] = (byte)aiT[2]; p[9] = (byte)aiT[3]; p[10] = (byte)(aiT[6] << 4 | aiT[7]);
			p[12] = 340 & 0xFF; p[13] = 270 & 0xFF; p[14] = (340 >> 8) << 4 | 270 >> 8;
			p[17] = 0x1E;
			p = pEDID + 72;
			p[3] = 0xFC;
			byte[] abName = Encoding.ASCII.GetBytes("Stand-in CRT\n");
			abName.CopyTo(new Span<byte>(p + 5, 13));
			p = pEDID + 90;
			p[3] = 0xFD; p[5] = 50; p[6] = 75; p[7] = 30; p[8] = 82; p[9] = 11;
			p = pEDID + 108;
			p[3] = 0x10;
			int iSum = 0;
			for (int i = 0; i < 127; ++i)
				iSum += pEDID[i];
			pEDID[127] = (byte)(256 - iSum % 256);
		}

		private static unsafe void EnumStdVidParms(int iIndex, EnumStdVidParmsOut* poOut)
		{
			if (iIndex < 0 || iIndex >= s_aaiTimings.Length)
				return;
			int[] aiT = s_aaiTimings[iIndex];
			int iHTotal = aiT[1] + aiT[2] + aiT[3] + aiT[4], iVTotal = aiT[5] + aiT[6] + aiT[7] + aiT[8];
			poOut->lIndexValid = 1;
			poOut->iPixelClock_kHz = aiT[0];
			poOut->iHRefresh_kHz = (aiT[0] + iHTotal / 2) / iHTotal;
			poOut->iVRefresh_Hz = (int)((aiT[0] * 1000L + iHTotal * iVTotal / 2) / (iHTotal * iVTotal));
			poOut->iHFrontPorch_Pix = aiT[2];
			poOut->iHSync_Pix = aiT[3];
			poOut->iHBackPorch_Pix = aiT[4];
			poOut->iVFrontPorch_Lines = aiT[6];
			poOut->iVSync_Lines = aiT[7];
			poOut->iVBackPorch_Lines = aiT[8];
			poOut->iSignalMode = aiT[9];
		}

		// Features
		private static unsafe void GetFeatureInstanceHandles(int iFeatureID, byte* pOut)
		{
			Feature oFeature = Array.Find(s_aoFeatures, f => f.iID == iFeatureID);
			if (oFeature != null)
				ListInts(Array.ConvertAll(oFeature.ahHandles, h => (int)h), pOut);
		}

		/// <summary>
		/// The features on a destination, in the order they were put there.
		/// </summary>
		private unsafe void GetFeatureDestinationStack(int iDestination, byte* pOut)
		{
			ListInts(moStackOrder.FindAll(h => iDestination > 0 && (moFeatureDestinations[h] & (1 << (iDestination - 1))) != 0).ConvertAll(h => (int)h), pOut);
		}

		private int[] FeatureValues(Feature oFeature, uint hFeature, bool bSource, int iIndex)
		{
			int[] alValues;
			if (!moFeatureValues.TryGetValue((hFeature, bSource, iIndex), out alValues))
			{
				alValues = new int[9];
				(bSource ? oFeature.alSourceStart : oFeature.alDestinationStart)?.CopyTo(alValues, 0);
				moFeatureValues[(hFeature, bSource, iIndex)] = alValues;
			}
			return alValues;
		}

		/// <summary>
		/// Returns the stored values of one source or destination from +4, or the feature's
		/// starting values.
		/// </summary>
		private unsafe void GetFeatureAttributes(byte* pIn, byte* pOut, bool bSource)
		{
			uint hFeature = *(uint*)(pIn + 12);
			Feature oFeature = FindFeature(hFeature);
			if (oFeature != null)
				FeatureValues(oFeature, hFeature, bSource, *(int*)(pIn + 16)).CopyTo(new Span<int>(pOut + 4, 9));
		}

		/// <summary>
		/// Applies the requested attributes that the feature's adjustable mask allows, to every
		/// source or destination of the bit field, with a task for each; Test stores nothing.
		/// </summary>
		private unsafe void SetFeatureAttributes(byte* pIn, byte* pOut, bool bSource)
		{
			uint hFeature = *(uint*)(pIn + 12);
			int fIndexes = *(int*)(pIn + 16);
			bool bTest = *(int*)(pIn + 20) != 0;
			Feature oFeature = FindFeature(hFeature);
			if (oFeature == null)
				return;
			int lApplied = *(int*)(pIn + 24) & (bSource ? oFeature.lSourceAdjustable : oFeature.lDestinationAdjustable);
			int[] aiFields = bSource ? oFeature.aiSourceFields : oFeature.aiDestinationFields;
			int* plValues = (int*)(pIn + 28);
			DrvCompletionTask* poTasks = (DrvCompletionTask*)(pOut + 4);
			*(int*)pOut = lApplied;
			for (int iIndex = 1, iTask = 0; iIndex <= 32; ++iIndex)
			{
				if ((fIndexes & (1 << (iIndex - 1))) == 0)
					continue;
				AddTask(&poTasks[iTask++], lApplied, iIndex, 0, 0, 0);
				if (bTest)
					continue;
				int[] alValues = FeatureValues(oFeature, hFeature, bSource, iIndex);
				for (int k = 0; k < aiFields.Length; k += 3)
					if ((lApplied & aiFields[k]) != 0)
						new Span<int>(plValues + aiFields[k + 1], aiFields[k + 2]).CopyTo(new Span<int>(alValues, aiFields[k + 1], aiFields[k + 2]));
			}
		}

		/// <summary>
		/// A known handle can be activated or deactivated on the destinations it is on.
		/// </summary>
		private unsafe void SetFeatureActivatedState(SetFeatureActivatedStateIn* poIn, byte* pOut)
		{
			if (FindFeature(poIn->hFeature) == null)
				return;
			*(int*)pOut = 1;
			AddDestinationTasks(poIn->hFeature, moFeatureDestinations[poIn->hFeature], pOut);
		}

		private static unsafe void AddDestinationTasks(uint hFeature, int fDestinations, byte* pOut)
		{
			DrvCompletionTask* poTasks = (DrvCompletionTask*)(pOut + 4);
			for (int iIndex = 1, iTask = 0; iIndex <= 32; ++iIndex)
				if ((fDestinations & (1 << (iIndex - 1))) != 0)
					AddTask(&poTasks[iTask++], (int)hFeature, iIndex, 0, 0, 0);
		}

		/// <summary>
		/// Succeeds for a known handle and combinations it supports (0 takes it off); Apply moves
		/// the feature onto the destinations, on top of their stacks.
		/// </summary>
		private unsafe void UpdateFeatureOutputs(UpdateFeatureOutputsIn* poIn, byte* pOut)
		{
			Feature oFeature = FindFeature(poIn->hFeature);
			if (oFeature == null
				|| poIn->fSources != 0 && Array.IndexOf(oFeature.afSources, poIn->fSources) < 0
				|| poIn->fDestinations != 0 && Array.IndexOf(oFeature.afDestinations, poIn->fDestinations) < 0)
				return;
			*(int*)pOut = 1;
			AddDestinationTasks(poIn->hFeature, poIn->fDestinations, pOut);
			if (poIn->fTest != 0)
				return;
			moFeatureDestinations[poIn->hFeature] = poIn->fDestinations;
			moStackOrder.Remove(poIn->hFeature);
			moStackOrder.Add(poIn->hFeature);
		}

		// Application hints and window tracking
		private static unsafe void GetAppHintsCaps(GetAppHintsCapsOut* poOut)
		{
			poOut->ulStructureSize = (uint)sizeof(SetAppHintsIn);
			poOut->bGigacolor = 1;
			poOut->bFAA16xByApplication = 1;
			poOut->bFAA16xForced = 1;
			poOut->bSuperSampling4xByApplication = 1;
			poOut->bSuperSampling4xForced = 1;
			poOut->bAntialiasingOff = 1;
			poOut->bTrilinearForced = 1;
			poOut->bFlipOnVBlankForced = 1;
			poOut->bFlipNowForced = 1;
		}

		private unsafe void SetAppHints(SetAppHintsIn* poIn, SetAppHintsOut* poOut)
		{
			new Span<int>(&poIn->nGigacolorMode, manHints.Length).CopyTo(manHints);
			poOut->lResult = 1;
		}

		/// <summary>
		/// Command 2 keeps the process name; command 1 answers the ID of a running process of that
		/// name, 0 where there is none.
		/// </summary>
		private unsafe void WndTrack(WndTrackIn* poIn, WndTrackOut* poOut)
		{
			if (poIn->ulCommand == 2)
			{
				msProcessName = new string(poIn->sProcessName, 0, 10).Split('\0')[0];
				poOut->lResult = 1;
			}
			else if (poIn->ulCommand == 1)
			{
				Process[] aoProcesses = msProcessName.Length == 0 ? new Process[0] : Process.GetProcessesByName(msProcessName);
				poOut->ulPID = aoProcesses.Length == 0 ? 0 : (uint)aoProcesses[0].Id;
				poOut->lResult = 1;
			}
		}
	}
}
