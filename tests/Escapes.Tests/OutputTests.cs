using System.Drawing;
using Matrox.PowerDesk.Escapes;
using Xunit;

namespace Escapes.Tests
{
	public class OutputTests
	{
		private const string SECOND_DISPLAY = AdapterAndDisplayTests.SECOND_DISPLAY;

		[Fact]
		public void EnumDisplayOutputs_GivesBothOutputsThenAnIndexThatIsNotValid()
		{
			EnumDisplayOutputs oOutputs = new EnumDisplayOutputs(null);
			// EnumIndex counts from 0 while OutputIndex counts from 1; index 2 is past the two
			// outputs.
			oOutputs.EnumIndex = 0;
			Assert.True(oOutputs.IndexValid);
			Assert.Equal(1, oOutputs.OutputIndex);
			oOutputs.EnumIndex = 1;
			Assert.True(oOutputs.IndexValid);
			Assert.Equal(2, oOutputs.OutputIndex);
			oOutputs.EnumIndex = 2;
			Assert.False(oOutputs.IndexValid);
		}

		[Fact]
		public void OutputInfo_GivesEachOutputsAreaVisibleAreaCapabilitiesAndProperties()
		{
			OutputInfo oMonitor = new OutputInfo(null, 1);
			Assert.Equal(new Rectangle(0, 0, 1280, 1024), oMonitor.Area);
			Assert.Equal(oMonitor.Area, oMonitor.VisibleArea);
			Assert.Equal(OutputInfo.OUTPUTCAP_OVERLAY | OutputInfo.OUTPUTCAP_GAMMARAMP | OutputInfo.OUTPUTCAP_USABLE_FOR_DESKTOP | OutputInfo.OUTPUTCAP_USABLE_FOR_FEATURES, oMonitor.Capabilities);
			Assert.Equal(OutputInfo.OUTPUTPROP_USED_FOR_FEATURE, oMonitor.Properties);
			OutputInfo oTV = new OutputInfo(null, 2);
			Assert.Equal(new Rectangle(0, 0, 720, 480), oTV.Area);
			// The TV's visible area is inset 5% on each side: 36 = 720 × 0.05 and 24 = 480 × 0.05.
			Assert.Equal(Rectangle.FromLTRB(36, 24, 684, 456), oTV.VisibleArea);
			Assert.Equal(OutputInfo.OUTPUTCAP_USABLE_FOR_DESKTOP | OutputInfo.OUTPUTCAP_USABLE_FOR_FEATURES, oTV.Capabilities);
		}

		[Fact]
		public void MonitorInfo_GivesTheMonitorsEDIDAndNoneForTheTV()
		{
			MonitorInfo oMonitor = new MonitorInfo(null, 1);
			Assert.Equal(MonitorInfo.MONITORINFOTYPE_CRT, oMonitor.MonitorType);
			Assert.Equal(MonitorInfo.MONITORINFOFLAG_ADJUSTABLE, oMonitor.MonitorFlags);
			byte[] abEDID = (byte[])oMonitor.EDID;
			Assert.Equal(128, abEDID.Length);
			Assert.Equal(new byte[] { 0, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0 }, abEDID[..8]);
			int iSum = 0;
			foreach (byte b in abEDID)
				iSum += b;
			// All 128 bytes must sum to a multiple of 256.
			Assert.Equal(0, iSum % 256);
			MonitorInfo oTV = new MonitorInfo(null, 2);
			Assert.Equal(MonitorInfo.MONITORINFOTYPE_TV, oTV.MonitorType);
			// The TV reports an empty EDID array rather than null.
			Assert.Empty(oTV.EDID);
		}

		[Fact]
		public void EnumStdVidParms_GivesAStandardsTimingsAndNoneFarPastTheTable()
		{
			EnumStdVidParms oTimings = new EnumStdVidParms(null);
			oTimings.Index = 3;
			Assert.True(oTimings.IndexValid);
			// The values agree with one another: 108000 / 64 ≈ 1688 pixels per line, and less
			// 48+112+248 = 408 that leaves 1280. Also 64000 / 60 ≈ 1066 lines, and less 1+3+38 =
			// 42 that leaves 1024.
			Assert.Equal(108000, oTimings.PixelClock_kHz);
			Assert.Equal(64, oTimings.HRefresh_kHz);
			Assert.Equal(60, oTimings.VRefresh_Hz);
			Assert.Equal(48, oTimings.HFrontPorch_Pix);
			Assert.Equal(112, oTimings.HSync_Pix);
			Assert.Equal(248, oTimings.HBackPorch_Pix);
			Assert.Equal(1, oTimings.VFrontPorch_Lines);
			Assert.Equal(3, oTimings.VSync_Lines);
			Assert.Equal(38, oTimings.VBackPorch_Lines);
			Assert.Equal(EnumStdVidParms.VIDSIGNALMODE_HSYNCPOLPOS | EnumStdVidParms.VIDSIGNALMODE_VSYNCPOLPOS, oTimings.SignalMode);
			oTimings.Index = 4;
			// Past the table, IndexValid is false and the timing fields read 0.
			Assert.False(oTimings.IndexValid);
			Assert.Equal(0, oTimings.PixelClock_kHz);
		}

		[Fact]
		public void OutputAttributeLists_NameTheTVStandardOnlyOnTheTVOutput()
		{
			int[] alTV = { DeviceAttributeID.OUTPUTATTRIBUTEID_TVSTANDARD };
			// The TV standard is the only output attribute, and only output 2 has it.
			Assert.Equal(alTV, (int[])new FindSupportedOutputAttributes(null, 2).SupportedAttributes);
			Assert.Equal(alTV, (int[])new FindAdjustableOutputAttributes(null, 2).AdjustableAttributes);
			Assert.Empty(new FindSupportedOutputAttributes(null, 1).SupportedAttributes);
			Assert.Empty(new FindAdjustableOutputAttributes(null, 1).AdjustableAttributes);
		}

		[Fact]
		public void SetOutputAttributes_TVStandard_IsStoredOnApplyNotOnTest()
		{
			// The area is read first so the check after Test compares against whatever the output
			// currently shows.
			Rectangle oBefore = new OutputInfo(SECOND_DISPLAY, 2).Area;
			SetOutputAttributes oSet = new SetOutputAttributes(SECOND_DISPLAY, 2);
			oSet.TVStandard = DeviceAttributeID.TVSTANDARD_PAL;
			Assert.True(oSet.Test());
			gcDrvCompletionTask oTask = Assert.Single((gcDrvCompletionTask[])oSet.CompletionTasks);
			Assert.Equal(DeviceAttributeID.OUTPUTATTRIBUTEID_TVSTANDARD, oTask.lTaskID);
			Assert.Equal(2, oTask.poTaskInfo.ulOutputIndex);
			// The task already carries the PAL mode of 576 lines at 50 Hz, while the output keeps
			// its old area until Apply.
			Assert.Equal(576, oTask.poTaskInfo.poChange.poMode.iDisplayHeight);
			Assert.Equal(50, oTask.poTaskInfo.poChange.poMode.iRefreshRate);
			Assert.Equal(oBefore, new OutputInfo(SECOND_DISPLAY, 2).Area);
			Assert.True(oSet.Apply());
			Assert.Equal(new Rectangle(0, 0, 720, 576), new OutputInfo(SECOND_DISPLAY, 2).Area);
		}

		[Fact]
		public void SetOutputAttributes_TVStandardOnTheMonitorOutput_FailsWithNoTask()
		{
			SetOutputAttributes oSet = new SetOutputAttributes(SECOND_DISPLAY, 1);
			oSet.TVStandard = DeviceAttributeID.TVSTANDARD_NTSC;
			// The monitor output has no TV standard attribute, so Apply fails and queues nothing.
			Assert.False(oSet.Apply());
			Assert.Empty(oSet.CompletionTasks);
		}
	}
}
