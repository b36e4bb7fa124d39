using System;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using Matrox.PowerDesk.Escapes;
using Matrox.PowerDesk.Escapes.Structures;
using Xunit;

namespace Escapes.Tests
{
	public class AppHintsAndWindowTrackTests
	{
		private const string DISPLAY = AdapterAndDisplayTests.SECOND_DISPLAY;
		private const string UNKNOWN_DISPLAY = AdapterAndDisplayTests.UNKNOWN_DISPLAY;

		[Fact]
		public void GetAppHintsCapabilities_ReportsTheDevicesCapabilities()
		{
			GetAppHintsCapabilities oCaps = new GetAppHintsCapabilities(null);
			// 12 header bytes + 5 × 4 = 32.
			Assert.Equal((uint)Unsafe.SizeOf<SetAppHintsIn>(), oCaps.DriverStructureSize);
			Assert.True(oCaps.Gigacolor);
			Assert.True(oCaps.FAA16xForced);
			Assert.True(oCaps.FlipNowForced);
			Assert.False(oCaps.AnisotropicForced);
			Assert.False(oCaps.SurroundHUD);
		}

		[Fact]
		public void AppHints_SetReadBackDeletedAndReadAgain()
		{
			SetAppHints oSet = new SetAppHints(DISPLAY);
			oSet.GigacolorMode = SetAppHints.GIGACOLOR_ON;
			oSet.AntialiasingMode = SetAppHints.ANTIALIASING_4X_FORCED;
			oSet.TextureFilteringMode = SetAppHints.TEXTURE_FILTER_TRILINEAR;
			oSet.FlipMode = SetAppHints.FLIP_NOW;
			oSet.HUDMode = SetAppHints.HUD_OFF;
			Assert.True(oSet.Apply());
			GetAppHints oGet = new GetAppHints(DISPLAY);
			Assert.Equal(GetAppHints.GIGACOLOR_ON, oGet.GigacolorMode);
			Assert.Equal(GetAppHints.ANTIALIASING_4X_FORCED, oGet.AntialiasingMode);
			Assert.Equal(GetAppHints.TEXTURE_FILTER_TRILINEAR, oGet.TextureFilteringMode);
			Assert.Equal(GetAppHints.FLIP_NOW, oGet.FlipMode);
			Assert.Equal(GetAppHints.HUD_OFF, oGet.HUDMode);

			// Constructing the object is enough to delete the hints; the instance itself is not
			// used.
			new DeleteAppHints(DISPLAY);
			oGet = new GetAppHints(DISPLAY);
			// After deletion, each mode reads its DEFAULT value.
			Assert.Equal(GetAppHints.GIGACOLOR_DEFAULT, oGet.GigacolorMode);
			Assert.Equal(GetAppHints.ANTIALIASING_DEFAULT, oGet.AntialiasingMode);
			Assert.Equal(GetAppHints.HUD_DEFAULT, oGet.HUDMode);
		}

		[Fact]
		public void WindowTrack_UpdateWindowList_ThenThePIDOfThatProcess()
		{
			string sProcessName = Process.GetCurrentProcess().ProcessName;
			gcWindowData[] aoWindows =
			{
				new gcWindowData { hWindow = new IntPtr(0x1001), pRectWindow = new RECT { left = 0, top = 0, right = 640, bottom = 480 } },
				new gcWindowData { hWindow = new IntPtr(0x1002), pRectWindow = new RECT { left = 100, top = 100, right = 300, bottom = 200 } },
			};
			WindowTrack oTrack = new WindowTrack(DISPLAY);
			// A longer name sent first leaves none of its characters behind.
			Assert.True(oTrack.UpdateWindowList(sProcessName + "zzzzzzzzz", aoWindows, 2));
			Assert.True(oTrack.UpdateWindowList(sProcessName, aoWindows, 2));
			// The PID is read only after a successful update under this process's own name.
			int iPID = oTrack.PID;
			Assert.NotEqual(0, iPID);
			Assert.Equal(sProcessName, Process.GetProcessById(iPID).ProcessName);
		}

		[Fact]
		public void WndObjectSetup_Enable_ReachesTheDriver()
		{
			WndObjectSetup oSetup = new WndObjectSetup(DISPLAY);
			oSetup.Enable = true;
			// This reads the driver's state directly rather than going through the class.
			Assert.Equal(1u, DisplayDriver.Find(DISPLAY).uWndTrackEnabled);
			oSetup.Enable = false;
			Assert.Equal(0u, DisplayDriver.Find(DISPLAY).uWndTrackEnabled);
		}

		[Fact]
		public void AnUnknownDisplay_AnswersNothing()
		{
			Assert.Equal(0u, new GetAppHintsCapabilities(UNKNOWN_DISPLAY).DriverStructureSize);
			SetAppHints oSet = new SetAppHints(UNKNOWN_DISPLAY);
			oSet.HUDMode = SetAppHints.HUD_ON;
			Assert.False(oSet.Apply());
			WindowTrack oTrack = new WindowTrack(UNKNOWN_DISPLAY);
			// An empty list with a count of 0 still fails on an unknown display.
			Assert.False(oTrack.UpdateWindowList("x", new gcWindowData[0], 0));
			Assert.Equal(0, oTrack.PID);
		}
	}
}
