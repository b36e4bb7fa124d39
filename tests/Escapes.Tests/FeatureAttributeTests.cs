using System.Drawing;
using Matrox.PowerDesk.Escapes;
using Xunit;

namespace Escapes.Tests
{
	public class FeatureAttributeTests
	{
		private const string DISPLAY = AdapterAndDisplayTests.SECOND_DISPLAY;
		/// <summary>
		/// A mask of sources or destinations: bit 0 is number 1 and bit 1 is number 2.
		/// </summary>
		private const int BOTH = 3;

		/// <summary>
		/// The driver returns one task for each selected output, numbered 1 and 2, and each task's
		/// ID repeats the applied mask.
		/// </summary>
		private static void AssertTasks(System.Array aoTasks, int lApplied)
		{
			Assert.Equal(2, aoTasks.Length);
			for (int i = 0; i < 2; ++i)
			{
				gcDrvCompletionTask oTask = (gcDrvCompletionTask)aoTasks.GetValue(i);
				Assert.Equal(lApplied, oTask.lTaskID);
				Assert.Equal(i + 1, oTask.poTaskInfo.ulOutputIndex);
			}
		}

		[Fact]
		public void Clone_DestinationsSetAndReadBack()
		{
			SetCloneDestinationsAttributes oSet = new SetCloneDestinationsAttributes(DISPLAY, 0x101, BOTH);
			oSet.Method = SetCloneDestinationsAttributes.CLONE_METHOD_MAXPERF;
			oSet.AllowPreScale = false;
			Assert.True(oSet.Apply());
			// The applied mask for the two attributes set here is 3.
			Assert.Equal(3, oSet.AppliedAttributes);
			AssertTasks(oSet.CompletionTasks, 3);
			for (int iDestination = 1; iDestination <= 2; ++iDestination)
			{
				GetCloneDestinationAttributes oGet = new GetCloneDestinationAttributes(DISPLAY, 0x101, iDestination);
				Assert.Equal(SetCloneDestinationsAttributes.CLONE_METHOD_MAXPERF, oGet.Method);
				Assert.False(oGet.AllowPreScale);
			}
			// Another device keeps its default of true.
			Assert.True(new GetCloneDestinationAttributes(null, 0x101, 2).AllowPreScale);
		}

		[Fact]
		public void Zoom_SourcesAndDestinationsSetAndReadBack()
		{
			SetZoomSourcesAttributes oSources = new SetZoomSourcesAttributes(DISPLAY, 0x202, BOTH);
			oSources.SourceRect = new Rectangle(10, 20, 300, 200);
			oSources.PanningStyle = SetZoomSourcesAttributes.DHZOOM_PANNINGSTYLE_CENTER;
			Assert.True(oSources.Apply());
			// The sources mask is 3 for SourceRect and PanningStyle.
			AssertTasks(oSources.CompletionTasks, 3);
			SetZoomDestinationsAttributes oDestinations = new SetZoomDestinationsAttributes(DISPLAY, 0x202, BOTH);
			oDestinations.Filtering = SetZoomDestinationsAttributes.DHZOOM_FILTERING_NONE;
			Assert.True(oDestinations.Apply());
			// Filtering alone gives a mask of 1.
			Assert.Equal(1, oDestinations.AppliedAttributes);
			for (int i = 1; i <= 2; ++i)
			{
				Assert.Equal(SetZoomSourcesAttributes.DHZOOM_PANNINGSTYLE_CENTER, new GetZoomSourceAttributes(DISPLAY, 0x202, i).PanningStyle);
				Assert.Equal(SetZoomDestinationsAttributes.DHZOOM_FILTERING_NONE, new GetZoomDestinationAttributes(DISPLAY, 0x202, i).Filtering);
			}
		}

		[Fact]
		public void DVDMax_SourcesAndDestinationsSetAndReadBack()
		{
			SetDVDMaxSourcesAttributes oSources = new SetDVDMaxSourcesAttributes(DISPLAY, 0x301, BOTH);
			oSources.PreserveCropping = false;
			oSources.PreserveAspectRatio = SetDVDMaxSourcesAttributes.DVDMAX_ASPECTRATIO_USEWNDSIZE;
			oSources.SyncMethod = SetDVDMaxSourcesAttributes.DVDMAX_SYNCMETHOD_ONLOCKUNLOCK;
			Assert.True(oSources.Apply());
			// The three attributes set give a mask of 7.
			Assert.Equal(7, oSources.AppliedAttributes);
			AssertTasks(oSources.CompletionTasks, 7);
			SetDVDMaxDestinationsAttributes oDestinations = new SetDVDMaxDestinationsAttributes(DISPLAY, 0x301, BOTH);
			oDestinations.AspectRatio = SetDVDMaxDestinationsAttributes.DVDMAX_ASPECTRATIO_16X9;
			Assert.True(oDestinations.Apply());
			for (int i = 1; i <= 2; ++i)
			{
				GetDVDMaxSourceAttributes oSource = new GetDVDMaxSourceAttributes(DISPLAY, 0x301, i);
				Assert.False(oSource.PreserveCropping);
				Assert.Equal(SetDVDMaxSourcesAttributes.DVDMAX_ASPECTRATIO_USEWNDSIZE, oSource.PreserveAspectRatio);
				Assert.Equal(SetDVDMaxSourcesAttributes.DVDMAX_SYNCMETHOD_ONLOCKUNLOCK, oSource.SyncMethod);
				GetDVDMaxDestinationAttributes oDestination = new GetDVDMaxDestinationAttributes(DISPLAY, 0x301, i);
				Assert.Equal(SetDVDMaxDestinationsAttributes.DVDMAX_ASPECTRATIO_16X9, oDestination.AspectRatio);
				Assert.Equal(0, oDestination.VideoRunning);
			}
		}

		[Fact]
		public void PixelTouch_SourcesAndDestinationsSetAndReadBack()
		{
			SetPixelTouchSourcesAttributes oSources = new SetPixelTouchSourcesAttributes(DISPLAY, 0x401, BOTH);
			oSources.ZoomFactor = SetPixelTouchSourcesAttributes.PIXELTOUCH_ZOOMx4;
			oSources.Origin = new Point(100, 50);
			Assert.True(oSources.Apply());
			// ZoomFactor and Origin give a mask of 6.
			AssertTasks(oSources.CompletionTasks, 6);
			SetPixelTouchDestinationsAttributes oDestinations = new SetPixelTouchDestinationsAttributes(DISPLAY, 0x401, BOTH);
			oDestinations.ZoomType = SetPixelTouchDestinationsAttributes.PIXELTOUCH_TYPE_HARDWARE;
			oDestinations.PanningStyle = SetPixelTouchDestinationsAttributes.PIXELTOUCH_PANNINGSTYLE_EDGE;
			Assert.True(oDestinations.Apply());
			// ZoomType and PanningStyle give a mask of 0x60000.
			Assert.Equal(0x60000, oDestinations.AppliedAttributes);
			for (int i = 1; i <= 2; ++i)
			{
				GetPixelTouchSourceAttributes oSource = new GetPixelTouchSourceAttributes(DISPLAY, 0x401, i);
				Assert.Equal(SetPixelTouchSourcesAttributes.PIXELTOUCH_ZOOMx4, oSource.ZoomFactor);
				Assert.Equal(new Point(100, 50), oSource.Origin);
				// This value reads 6 even though this test never sets it.
				Assert.Equal(6, oSource.SupportedZoomFactors);
				GetPixelTouchDestinationAttributes oDestination = new GetPixelTouchDestinationAttributes(DISPLAY, 0x401, i);
				Assert.Equal(SetPixelTouchDestinationsAttributes.PIXELTOUCH_TYPE_HARDWARE, oDestination.ZoomType);
				Assert.Equal(SetPixelTouchDestinationsAttributes.PIXELTOUCH_PANNINGSTYLE_EDGE, oDestination.PanningStyle);
			}
		}

		[Fact]
		public void TVAdjust_DestinationsSetAndReadBack()
		{
			SetTVAdjustDestinationsAttributes oSet = new SetTVAdjustDestinationsAttributes(DISPLAY, 0x501, BOTH);
			oSet.DisplayRect = new Rectangle(10, 20, 100, 50);
			oSet.Overscan = true;
			Assert.True(oSet.Apply());
			// DisplayRect and Overscan give a mask of 6.
			Assert.Equal(6, oSet.AppliedAttributes);
			AssertTasks(oSet.CompletionTasks, 6);
			Assert.True(new GetTVAdjustDestinationAttributes(DISPLAY, 0x501, 1).Overscan);
			Assert.True(new GetTVAdjustDestinationAttributes(DISPLAY, 0x501, 2).Overscan);
		}

		[Fact]
		public void MonitorAdjust_DestinationsSetAndReadBack()
		{
			SetMonitorAdjustDestinationsAttributes oSet = new SetMonitorAdjustDestinationsAttributes(DISPLAY, 0x601, BOTH);
			oSet.CustomizationsInUse = true;
			oSet.Refresh = 75;
			oSet.CurrentModeCustomized = true;
			oSet.CustomizationCommand = SetMonitorAdjustDestinationsAttributes.MONITOR_CUSTOMIZATIONCOMMAND_SAVE;
			oSet.ImageCommand = SetMonitorAdjustDestinationsAttributes.MONITOR_IMAGECOMMAND_MOVEUP;
			Assert.True(oSet.Apply());
			// 55 is 0x37: five bits for the five attributes set, with 0x8 clear.
			Assert.Equal(55, oSet.AppliedAttributes);
			AssertTasks(oSet.CompletionTasks, 55);
			for (int i = 1; i <= 2; ++i)
			{
				GetMonitorAdjustDestinationAttributes oGet = new GetMonitorAdjustDestinationAttributes(DISPLAY, 0x601, i);
				Assert.True(oGet.CustomizationsInUse);
				Assert.Equal(75, oGet.Refresh);
				Assert.True(oGet.CurrentModeCustomized);
				// This reads true even though this test never sets it.
				Assert.True(oGet.OutsideWindowsPruning);
				Assert.Equal(SetMonitorAdjustDestinationsAttributes.MONITOR_CUSTOMIZATIONCOMMAND_SAVE, oGet.CustomizationCommand);
				Assert.Equal(SetMonitorAdjustDestinationsAttributes.MONITOR_IMAGECOMMAND_MOVEUP, oGet.ImageCommand);
			}
		}

		[Fact]
		public void Test_StoresNothingAndKeepsTheMask_ApplyClearsIt()
		{
			SetZoomDestinationsAttributes oSet = new SetZoomDestinationsAttributes(DISPLAY, 0x201, 1);
			oSet.Filtering = 7;
			// Test stores nothing, yet it keeps the mask for the next call.
			Assert.True(oSet.Test());
			Assert.Equal(1, oSet.AppliedAttributes);
			Assert.NotEqual(7, new GetZoomDestinationAttributes(DISPLAY, 0x201, 1).Filtering);
			Assert.True(oSet.Apply());
			Assert.Equal(7, new GetZoomDestinationAttributes(DISPLAY, 0x201, 1).Filtering);
			// The first Apply cleared the mask, so this second Apply sends no attributes.
			Assert.True(oSet.Apply());
			Assert.Equal(0, oSet.AppliedAttributes);
		}

		[Fact]
		public void Reset_EmptiesTheMask()
		{
			SetZoomSourcesAttributes oSet = new SetZoomSourcesAttributes(DISPLAY, 0x201, 2);
			oSet.PanningStyle = 9;
			// Reset empties the mask, so the value of 9 never reaches the driver.
			Assert.True(oSet.Reset());
			Assert.True(oSet.Apply());
			Assert.Equal(0, oSet.AppliedAttributes);
			Assert.NotEqual(9, new GetZoomSourceAttributes(DISPLAY, 0x201, 2).PanningStyle);
		}

		[Fact]
		public void AnAttributeThatIsNotAdjustable_FailsApplyAndStaysOutOfTheAppliedMask()
		{
			SetPixelTouchDestinationsAttributes oSet = new SetPixelTouchDestinationsAttributes(DISPLAY, 0x401, 1);
			oSet.SupportedZoomTypes = 0x7F;
			oSet.PanningStyle = SetPixelTouchDestinationsAttributes.PIXELTOUCH_PANNINGSTYLE_CENTER;
			// Apply fails, but the adjustable attribute is still stored and stays in the applied
			// mask; the attribute that is not adjustable is left out.
			Assert.False(oSet.Apply());
			Assert.Equal(SetPixelTouchDestinationsAttributes.ATTRIBID_DEST_PIXELTOUCH_PANNINGSTYLE, oSet.AppliedAttributes);
			GetPixelTouchDestinationAttributes oGet = new GetPixelTouchDestinationAttributes(DISPLAY, 0x401, 1);
			Assert.NotEqual(0x7F, oGet.SupportedZoomTypes);
			Assert.Equal(SetPixelTouchDestinationsAttributes.PIXELTOUCH_PANNINGSTYLE_CENTER, oGet.PanningStyle);
		}

		[Fact]
		public void AHandleTheDriverDoesNotHave_AppliesNothing()
		{
			SetCloneDestinationsAttributes oSet = new SetCloneDestinationsAttributes(DISPLAY, 0x999, 1);
			oSet.Method = SetCloneDestinationsAttributes.CLONE_METHOD_MAXPERF;
			Assert.False(oSet.Apply());
			// A handle the driver does not know applies nothing and returns no tasks.
			Assert.Equal(0, oSet.AppliedAttributes);
			Assert.Empty(oSet.CompletionTasks);
		}
	}
}
