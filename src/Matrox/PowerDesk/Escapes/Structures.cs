using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Matrox.PowerDesk.Escapes.Structures
{
	/// <summary>
	/// The header of every input block: the escape code and the sizes of both blocks.
	/// </summary>
	internal struct BasicEscapeIn
	{
		/// <summary>
		/// Twelve bytes in all: three four-byte fields. This is why the explicit inputs below place
		/// hFeature at offset 12.
		/// </summary>
		public int lEscapeID;
		public uint lSizeOfInputBlock;
		public uint lSizeOfOutputBlock;
	}
	/// <summary>
	/// Unsafe.SizeOf gives 1 for this empty struct, not 0, and the same holds for the other empty
	/// outputs.
	/// </summary>
	internal struct BasicEscapeOut
	{
	}

	public struct RECT
	{
		public int left;
		public int top;
		public int right;
		public int bottom;
	}
	/// <summary>
	/// Sixteen bytes, so a DrvChange is 20 bytes: the index plus this mode.
	/// </summary>
	public struct DrvMode
	{
		public int iDisplayWidth;
		public int iDisplayHeight;
		public int iPixelDepth;
		public int iRefreshRate;
	}
	public struct DrvChange
	{
		public int ulOutputIndex;
		public DrvMode poMode;
	}
	/// <summary>
	/// Thirty-six bytes. poChange fills bytes 0 to 19, bytes 20 to 31 are not declared, and
	/// ulOutputIndex takes the last four. With lTaskID in front this makes the 40-byte
	/// DrvCompletionTask.
	/// </summary>
	[StructLayout(LayoutKind.Explicit, Size = 36)]
	public struct DrvTaskInfo
	{
		[FieldOffset(0)] public DrvChange poChange;
		/// <summary>
		/// This is a separate field from poChange.ulOutputIndex, and the driver fills both; the
		/// tests read each of them.
		/// </summary>
		[FieldOffset(32)] public int ulOutputIndex;
	}
	/// <summary>
	/// One 40-byte completion task as the driver writes it.
	/// </summary>
	internal struct DrvCompletionTask
	{
		public int lTaskID;
		public DrvTaskInfo poTaskInfo;
	}
	/// <summary>
	/// Eight changes, one for each of the eight lTaskID and ulOutputIndex slots in the Set
	/// attribute outputs. 8 × 20 = 160 bytes.
	/// </summary>
	[InlineArray(8)]
	internal struct DrvChanges
	{
		private DrvChange oChange;
	}
	/// <summary>
	/// Twenty-four bytes. The four sequence slots mirror DisplaySetup.Layout.aiOutputSequence.
	/// </summary>
	internal struct DisplayLayout
	{
		public int iWidth;
		public int iHeight;
		public unsafe fixed int aiOutputSequence[4];
	}
	/// <summary>
	/// Room for eight layouts at most: 8 × 24 = 192 bytes.
	/// </summary>
	[InlineArray(8)]
	internal struct DisplayLayouts
	{
		private DisplayLayout oLayout;
	}

	// Adapter, display and output attributes
	internal struct FindSupportedAdapterAttributesIn
	{
		public BasicEscapeIn BasicEscapeIn;
	}
	internal unsafe struct FindSupportedAdapterAttributesOut
	{
		public int lSupportedAttributes;
		/// <summary>
		/// A count is meaningful only up to 32, the length of the fixed list; the same bound holds
		/// for every 32-entry list in this file.
		/// </summary>
		public fixed int alAttributes[32];
	}
	internal struct FindAdjustableAdapterAttributesIn
	{
		public BasicEscapeIn BasicEscapeIn;
	}
	internal unsafe struct FindAdjustableAdapterAttributesOut
	{
		public uint lAdjustableAttributes;
		public fixed int alAttributes[32];
	}
	internal unsafe struct GetAdapterAttributesIn
	{
		public BasicEscapeIn BasicEscapeIn;
		public fixed int lAttributes[32];
	}
	internal unsafe struct GetAdapterAttributesOut
	{
		public fixed int lAttributes[32];
	}
	internal unsafe struct SetAdapterAttributesIn
	{
		public BasicEscapeIn BasicEscapeIn;
		public int fTest;
		public int lNumAttributes;
		public fixed int alAttributesList[32];
		public int BusMastering;
		public int AGPSpeed;
		public int iNumLayouts;
		public int fOutputsReservedForFeatures;
		public DisplayLayouts oLayouts;
		/// <summary>
		/// Marshalled as one byte. Sequential layout then pads three bytes so that
		/// DX10BitsFrameBuffer starts on a four-byte boundary.
		/// </summary>
		[MarshalAs(UnmanagedType.U1)] public bool fRegister;
		public int DX10BitsFrameBuffer;
		public int DXFullScreenAntiAliasing;
		public int DXTextureFiltering;
		public int DXFlipOnVBlank;
		public int DXPolygonOffsetMethod;
		public int Desktop10bits;
		public int DesktopLineAntiAliasing;
		public int DesktopTextAntiAliasingGamma;
		public int MotionComp;
		public int OverlaySupport;
	}
	internal unsafe struct SetAdapterAttributesOut
	{
		public int lAppliedAttributes;
		/// <summary>
		/// These are parallel arrays: slot i of lTaskID, ulOutputIndex and poChange together
		/// describe one task, up to eight tasks.
		/// </summary>
		public fixed int lTaskID[8];
		public fixed int ulOutputIndex[8];
		public DrvChanges poChange;
	}
	internal struct FindSupportedDisplayAttributesIn
	{
		public BasicEscapeIn BasicEscapeIn;
	}
	internal unsafe struct FindSupportedDisplayAttributesOut
	{
		public int lNumAttributes;
		public fixed int alAttributesList[32];
	}
	internal struct FindAdjustableDisplayAttributesIn
	{
		public BasicEscapeIn BasicEscapeIn;
	}
	internal unsafe struct FindAdjustableDisplayAttributesOut
	{
		public int lNumAttributes;
		public fixed int alAttributesList[32];
	}
	internal unsafe struct GetDisplayAttributesIn
	{
		public BasicEscapeIn BasicEscapeIn;
		public fixed int alAttributesList[32];
	}
	internal unsafe struct GetDisplayAttributesOut
	{
		public fixed int alAttributesList[32];
	}
	internal unsafe struct SetDisplayAttributesIn
	{
		public BasicEscapeIn BasicEscapeIn;
		public int fTest;
		public int lNumAttributes;
		public fixed int alAttributesList[32];
		public int LargeCursors;
		public int ColorCursors;
		public int AlphaCursors;
		public int DeviceBitmapCaching;
		public int AlternateFillPolygons;
		public int Portrait;
	}
	internal unsafe struct SetDisplayAttributesOut
	{
		public int lAppliedAttributes;
		public fixed int lTaskID[8];
		public fixed int ulOutputIndex[8];
		public DrvChanges poChange;
	}
	internal struct FindSupportedOutputAttributesIn
	{
		public BasicEscapeIn BasicEscapeIn;
		public int ulOutputIndex;
	}
	internal unsafe struct FindSupportedOutputAttributesOut
	{
		public int lNumAttributes;
		public fixed int alAttributesList[32];
	}
	internal struct FindAdjustableOutputAttributesIn
	{
		public BasicEscapeIn BasicEscapeIn;
		public int ulOutputIndex;
	}
	internal unsafe struct FindAdjustableOutputAttributesOut
	{
		public int lNumAttributes;
		public fixed int alAttributesList[32];
	}
	internal unsafe struct GetOutputAttributesIn
	{
		public BasicEscapeIn BasicEscapeIn;
		public int ulOutputIndex;
		public fixed int alAttributesList[32];
	}
	internal unsafe struct GetOutputAttributesOut
	{
		public fixed int alAttributesList[32];
	}
	internal unsafe struct SetOutputAttributesIn
	{
		public BasicEscapeIn BasicEscapeIn;
		public int ulOutputIndex;
		public int fTest;
		public int ulAttributeCount;
		public fixed int alAttributeIDs[32];
		public int iTVStandard;
	}
	/// <summary>
	/// 40964 = 4 + 1024 × 40: the applied mask, then room for 1024 DrvCompletionTask records.
	/// aoCompletedTasks maps only the first of them.
	/// </summary>
	[StructLayout(LayoutKind.Explicit, Size = 40964)]
	internal struct SetOutputAttributesOut
	{
		[FieldOffset(0)] public int lAppliedAttributes;
		[FieldOffset(4)] public DrvCompletionTask aoCompletedTasks;
	}

	// Outputs, monitors and standard video timings
	internal struct EnumDisplayOutputsIn
	{
		public BasicEscapeIn BasicEscapeIn;
		public int ulIndex;
	}
	internal struct EnumDisplayOutputsOut
	{
		public int lIndexValid;
		public int ulOutputIndex;
	}
	internal struct GetOutputInfoIn
	{
		public BasicEscapeIn BasicEscapeIn;
		public int ulOutputIndex;
	}
	internal struct GetOutputInfoOut
	{
		public RECT rectArea;
		public RECT rectVisibleArea;
		public uint ulCapabilities;
		public uint ulProperties;
	}
	internal struct GetMonitorInfoIn
	{
		public BasicEscapeIn BasicEscapeIn;
		public int ulOutputIndex;
	}
	internal unsafe struct GetMonitorInfoOut
	{
		public int lMonitorFlags;
		public int lMonitorType;
		public int lEDIDSize;
		public fixed byte lEDID[256];
	}
	internal struct EnumStdVidParmsIn
	{
		public BasicEscapeIn BasicEscapeIn;
		public int iStandardIndex;
	}
	internal struct EnumStdVidParmsOut
	{
		public int lIndexValid;
		public int iVRefresh_Hz;
		public int iHRefresh_kHz;
		public int iPixelClock_kHz;
		public int iHFrontPorch_Pix;
		public int iHSync_Pix;
		public int iHBackPorch_Pix;
		public int iHOverscan_Pix;
		public int iVFrontPorch_Lines;
		public int iVSync_Lines;
		public int iVBackPorch_Lines;
		public int iVOverscan_Lines;
		public int iSignalMode;
	}

	// Application hints and window tracking
	internal struct GetAppHintsCapsIn
	{
		public BasicEscapeIn BasicEscapeIn;
	}
	internal struct GetAppHintsCapsOut
	{
		/// <summary>
		/// The tests expect this to equal the size of SetAppHintsIn: 12 header bytes + 5 × 4 = 32.
		/// </summary>
		public uint ulStructureSize;
		public int bGigacolor;
		public int bFAA16xByApplication;
		public int bFAA16xForced;
		public int bSuperSampling4xByApplication;
		public int bSuperSampling4xForced;
		public int bAntialiasingOff;
		public int bTrilinearForced;
		public int bAnisotropicForced;
		public int bFlipOnVBlankForced;
		public int bFlipNowForced;
		public int bSurroundHUD;
	}
	internal struct GetAppHintsIn
	{
		public BasicEscapeIn BasicEscapeIn;
	}
	internal struct GetAppHintsOut
	{
		public int nGigacolorMode;
		public int nAntialiasingMode;
		public int nTextureFilteringMode;
		public int nFlipMode;
		public int nHUDMode;
	}
	internal struct SetAppHintsIn
	{
		public BasicEscapeIn BasicEscapeIn;
		public int nGigacolorMode;
		public int nAntialiasingMode;
		public int nTextureFilteringMode;
		public int nFlipMode;
		public int nHUDMode;
	}
	internal struct SetAppHintsOut
	{
		public int lResult;
	}
	internal struct DeleteAppHintsIn
	{
		public BasicEscapeIn BasicEscapeIn;
	}
	internal struct DeleteAppHintsOut
	{
	}
	/// <summary>
	/// In a 64-bit process this is 24 bytes: an 8-byte pointer followed by a 16-byte RECT.
	/// </summary>
	internal unsafe struct WndTrackItem
	{
		public void* hWnd;
		public RECT rect;
	}
	/// <summary>
	/// aoWindows is the first of 64 window slots.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Size = 32 + 64 * 24)]
	internal unsafe struct WndTrackIn
	{
		/// <summary>
		/// In a 64-bit process the header ends at 12, ulCommand at 16 and sProcessName at 26.
		/// Padding up to 32 aligns the pointer in aoWindows, and 64 items of 24 bytes follow, which
		/// gives the declared size.
		/// </summary>
		public BasicEscapeIn BasicEscapeIn;
		public uint ulCommand;
		/// <summary>
		/// Ten bytes, with no room beyond them for a longer name.
		/// </summary>
		public fixed sbyte sProcessName[10];
		public WndTrackItem aoWindows;
	}
	internal struct WndTrackOut
	{
		public int lResult;
		public uint ulPID;
	}
	internal struct IN_WINDOWTRACK
	{
		public BasicEscapeIn BasicEscapeIn;
		/// <summary>
		/// Per the tests, 1 turns tracking on and 0 turns it off.
		/// </summary>
		public uint uWndTrackEnabled;
	}
	internal struct OUT_WINDOWTRACK
	{
	}

	// Features
	internal struct IsFeatureSupportedIn
	{
		public BasicEscapeIn BasicEscapeIn;
		public int iFeatureID;
	}
	internal struct IsFeatureSupportedOut
	{
		public int lSupported;
	}
	internal struct GetFeatureInstanceHandlesIn
	{
		public BasicEscapeIn BasicEscapeIn;
		public int iFeatureID;
	}
	internal unsafe struct GetFeatureInstanceHandlesOut
	{
		public int lNumHandles;
		public fixed uint ahFeatures[16];
	}
	internal struct GetFeatureSupportedSourcesIn
	{
		public BasicEscapeIn BasicEscapeIn;
		public uint hFeature;
	}
	internal unsafe struct GetFeatureSupportedSourcesOut
	{
		public int lNumCombinations;
		public fixed int afCombinations[16];
	}
	internal struct GetFeatureSupportedDestinationsIn
	{
		public BasicEscapeIn BasicEscapeIn;
		public uint hFeature;
	}
	internal unsafe struct GetFeatureSupportedDestinationsOut
	{
		public int lNumCombinations;
		public fixed int afCombinations[16];
	}
	internal struct GetFeatureDestinationStackIn
	{
		public BasicEscapeIn BasicEscapeIn;
		public int iDestination;
	}
	internal unsafe struct GetFeatureDestinationStackOut
	{
		public int lNumHandles;
		public fixed uint ahFeatures[16];
	}
	internal struct FindFeatureSourceSupportedAttributesIn
	{
		public BasicEscapeIn BasicEscapeIn;
		public uint hFeature;
		public int iSource;
	}
	internal struct FindFeatureSourceSupportedAttributesOut
	{
		public int lSupportedAttributes;
	}
	internal struct FindFeatureDestinationSupportedAttributesIn
	{
		public BasicEscapeIn BasicEscapeIn;
		public uint hFeature;
		public int iDestination;
	}
	internal struct FindFeatureDestinationSupportedAttributesOut
	{
		public int lSupportedAttributes;
	}
	internal struct FindFeatureSourcesAdjustableAttributesIn
	{
		public BasicEscapeIn BasicEscapeIn;
		public uint hFeature;
		public int fSources;
	}
	internal struct FindFeatureSourcesAdjustableAttributesOut
	{
		public int lAdjustableAttributes;
	}
	internal struct FindFeatureDestinationsAdjustableAttributesIn
	{
		public BasicEscapeIn BasicEscapeIn;
		public uint hFeature;
		public int fDestinations;
	}
	internal struct FindFeatureDestinationsAdjustableAttributesOut
	{
		public int lAdjustableAttributes;
	}
	internal struct SetFeatureActivatedStateIn
	{
		public BasicEscapeIn BasicEscapeIn;
		public uint hFeature;
		public int fTest;
		public int fState;
	}
	/// <summary>
	/// The same 40964 bytes as SetOutputAttributesOut, although only lResult is declared.
	/// </summary>
	[StructLayout(LayoutKind.Explicit, Size = 40964)]
	internal struct SetFeatureActivatedStateOut
	{
		[FieldOffset(0)] public int lResult;
	}
	internal struct UpdateFeatureOutputsIn
	{
		public BasicEscapeIn BasicEscapeIn;
		public uint hFeature;
		public int fSources;
		public int fDestinations;
		public int fTest;
	}
	[StructLayout(LayoutKind.Explicit, Size = 40964)]
	internal struct UpdateFeatureOutputsOut
	{
		[FieldOffset(0)] public int lResult;
	}

	// Feature attributes: the values stand from +28 of a Set input and from +4 of a Get output
	internal struct MonitorAdjust
	{
		/// <summary>
		/// Twenty-four bytes.
		/// </summary>
		public uint lCustomizationsInUse;
		public int lRefresh;
		public uint lCurrentModeCustomized;
		public uint lOutsideWindowsPruning;
		public int lCustomizationCommand;
		public int lImageCommand;
	}
	internal struct TVAdjust
	{
		/// <summary>
		/// Thirty-six bytes, the largest of the attribute blocks. This sets the Get outputs at 4 +
		/// 36 = 40 bytes and the Set inputs at 28 + 36 = 64.
		/// </summary>
		public RECT BoundingRect;
		public RECT DisplayRect;
		public uint lOverscan;
	}
	internal struct PixelTouchDestinationAttributes
	{
		public int lSupportedZoomTypes;
		public int lZoomType;
		public int lPanningStyle;
	}
	internal struct PixelTouchDestination
	{
		public PixelTouchDestinationAttributes Attributes;
	}
	internal struct PixelTouchSourceAttributes
	{
		public int lSupportedZoomFactors;
		public int lZoomFactor;
		public int lOriginX;
		public int lOriginY;
	}
	internal struct PixelTouchSource
	{
		public PixelTouchSourceAttributes Attributes;
	}
	internal struct GetFeatureSourceAttributesIn
	{
		public BasicEscapeIn BasicEscapeIn;
		public uint hFeature;
		public int iSource;
	}
	[StructLayout(LayoutKind.Explicit, Size = 40)]
	internal struct GetFeatureSourceAttributesOut
	{
		/// <summary>
		/// The first four bytes are not declared. These offsets follow the order of
		/// PixelTouchSourceAttributes, starting at +4.
		/// </summary>
		[FieldOffset(4)] public int lPixelTouchSupportedZoomFactors;
		[FieldOffset(8)] public int lPixelTouchZoomFactor;
		[FieldOffset(12)] public int lPixelTouchPanningOriginX;
		[FieldOffset(16)] public int lPixelTouchPanningOriginY;
	}
	internal struct GetFeatureDestinationAttributesIn
	{
		public BasicEscapeIn BasicEscapeIn;
		public uint hFeature;
		public int iDestination;
	}
	[StructLayout(LayoutKind.Explicit, Size = 40)]
	internal struct GetFeatureDestinationAttributesOut
	{
		/// <summary>
		/// These are overlapping views of the same bytes. Only the one that fits the feature behind
		/// hFeature carries meaning.
		/// </summary>
		[FieldOffset(4)] public MonitorAdjust MonitorAdjust;
		[FieldOffset(4)] public TVAdjust TVAdjust;
		[FieldOffset(4)] public int lPixelTouchSupportedZoomTypes;
		[FieldOffset(8)] public int lPixelTouchZoomType;
		[FieldOffset(12)] public int lPixelTouchPanningStyle;
	}
	[StructLayout(LayoutKind.Explicit, Size = 64)]
	internal struct SetFeatureSourcesAttributesIn
	{
		[FieldOffset(0)] public BasicEscapeIn BasicEscapeIn;
		[FieldOffset(12)] public uint hFeature;
		[FieldOffset(16)] public int fSources;
		[FieldOffset(20)] public int fTest;
		[FieldOffset(24)] public int lAttributes;
		/// <summary>
		/// 28 = the 12-byte header + hFeature + fSources + fTest + lAttributes.
		/// </summary>
		[FieldOffset(28)] public PixelTouchSource PixelTouch;
	}
	[StructLayout(LayoutKind.Explicit, Size = 40964)]
	internal struct SetFeatureSourcesAttributesOut
	{
		[FieldOffset(0)] public int lAppliedAttributes;
	}
	[StructLayout(LayoutKind.Explicit, Size = 64)]
	internal struct SetFeatureDestinationsAttributesIn
	{
		[FieldOffset(0)] public BasicEscapeIn BasicEscapeIn;
		[FieldOffset(12)] public uint hFeature;
		[FieldOffset(16)] public int fDestinations;
		[FieldOffset(20)] public int fTest;
		[FieldOffset(24)] public int lAttributes;
		/// <summary>
		/// All three views start at offset 28, so writing one overwrites the others.
		/// </summary>
		[FieldOffset(28)] public MonitorAdjust MonitorAdjust;
		[FieldOffset(28)] public TVAdjust TVAdjust;
		[FieldOffset(28)] public PixelTouchDestination PixelTouch;
	}
	[StructLayout(LayoutKind.Explicit, Size = 40964)]
	internal struct SetFeatureDestinationsAttributesOut
	{
		[FieldOffset(0)] public int lAppliedAttributes;
	}
}

namespace Matrox.PowerDesk.Escapes
{
	/// <summary>
	/// A completion task as the classes hand it to their callers.
	/// </summary>
	public class gcDrvCompletionTask
	{
		public int lTaskID;
		public DrvTaskInfo poTaskInfo;
	}

	/// <summary>
	/// One window of the list that WindowTrack.UpdateWindowList sends.
	/// </summary>
	public class gcWindowData
	{
		/// <summary>
		/// Kept as an IntPtr here; it fills the void* hWnd of a WndTrackItem.
		/// </summary>
		public IntPtr hWindow;
		public RECT pRectWindow;
	}

	/// <summary>
	/// The layouts that SetAdapterAttributes.SelectedDisplaySetup sends; each layout names up to
	/// four outputs by their one-based output index, 0 marking an unused slot.
	/// </summary>
	public class DisplaySetup
	{
		public class Layout
		{
			public int iWidth;
			public int iHeight;
			public int[] aiOutputSequence = new int[4];
		}
		public int iNumLayouts;
		public int fOutputsReservedForFeatures;
		/// <summary>
		/// At most eight layouts fit, the length of DisplayLayouts.
		/// </summary>
		public Layout[] oLayouts;
	}
}
