using System.Drawing;
using Matrox.PowerDesk.Escapes;
using Xunit;

// The stand-in's state is shared by all tests: they run one at a time, and those that change it
// use the second display.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Escapes.Tests
{
	public class AdapterAndDisplayTests
	{
		/// <summary>
		/// The tests that change state use this display.
		/// </summary>
		internal const string SECOND_DISPLAY = @"\\.\DISPLAY2";
		/// <summary>
		/// No display answers to this name.
		/// </summary>
		internal const string UNKNOWN_DISPLAY = @"\\.\DISPLAY9";

		[Fact]
		public void FindAdjustableAdapterAttributes_ListsTheAdjustableIDsOfEachKnownDisplay()
		{
			// Every supported ID except 1.
			int[] alExpected = { 2, 3, 4, 5, 6, 7, 8, 9, 10, 11, 12, 13, 14 };
			// A null device name is accepted and lists the same IDs as the second display.
			Assert.Equal(alExpected, (int[])new FindAdjustableAdapterAttributes(null).AdjustableAttributes);
			Assert.Equal(alExpected, (int[])new FindAdjustableAdapterAttributes(SECOND_DISPLAY).AdjustableAttributes);
			Assert.Empty(new FindAdjustableAdapterAttributes(UNKNOWN_DISPLAY).AdjustableAttributes);
		}

		[Fact]
		public void FindSupportedAdapterAttributes_ListsEveryAdapterAttribute()
		{
			Assert.Equal(new[] { 1, 2, 3, 4, 5, 6, 7, 8, 9, 10, 11, 12, 13, 14 }, (int[])new FindSupportedAdapterAttributes(null).SupportedAttributes);
		}

		[Fact]
		public void FindDisplayAttributes_ListSupportedAndAdjustableIDs()
		{
			Assert.Equal(new[] { 1, 2, 3, 4, 5, 6 }, (int[])new FindSupportedDisplayAttributes(null).SupportedAttributes);
			Assert.Equal(new[] { 1, 2, 3, 4, 5 }, (int[])new FindAdjustableDisplayAttributes(null).AdjustableAttributes);
		}

		[Fact]
		public void SetAdapterAttributes_TestThenApply_ReportsTasksAndAppliesTheDisplaySetupOnlyOnApply()
		{
			Rectangle oBefore = new OutputInfo(SECOND_DISPLAY, 2).Area;
			SetAdapterAttributes oSet = new SetAdapterAttributes(SECOND_DISPLAY);
			// The two completion tasks checked below come from the two layouts, not from these
			// attributes.
			oSet.AGPSpeed = DeviceAttributeID.AGPSPEED_2X;
			oSet.AGPSpeed = DeviceAttributeID.AGPSPEED_4X;
			oSet.DXFlipOnVBlank = DeviceAttributeID.DXFLIPONVBLANK_ALWAYS_ON;
			DisplaySetup oSetup = new DisplaySetup { iNumLayouts = 2, oLayouts = new[] { new DisplaySetup.Layout(), new DisplaySetup.Layout() } };
			oSetup.oLayouts[0].iWidth = 1024;
			oSetup.oLayouts[0].iHeight = 768;
			oSetup.oLayouts[0].aiOutputSequence[0] = 1;
			oSetup.oLayouts[1].iWidth = 800;
			oSetup.oLayouts[1].iHeight = 600;
			oSetup.oLayouts[1].aiOutputSequence[0] = 2;
			oSet.SelectedDisplaySetup = oSetup;

			// Test reports the tasks but must leave the output area unchanged.
			Assert.True(oSet.Test());
			gcDrvCompletionTask[] aoTasks = (gcDrvCompletionTask[])oSet.CompletionTasks;
			Assert.Equal(2, aoTasks.Length);
			Assert.Equal(DeviceAttributeID.ADAPTERATTRIBUTEID_DISPLAYSETUP, aoTasks[0].lTaskID);
			Assert.Equal(1, aoTasks[0].poTaskInfo.ulOutputIndex);
			Assert.Equal(1024, aoTasks[0].poTaskInfo.poChange.poMode.iDisplayWidth);
			Assert.Equal(2, aoTasks[1].poTaskInfo.poChange.ulOutputIndex);
			Assert.Equal(600, aoTasks[1].poTaskInfo.poChange.poMode.iDisplayHeight);
			Assert.Equal(oBefore, new OutputInfo(SECOND_DISPLAY, 2).Area);

			Assert.True(oSet.Apply());
			// Apply reports the same two tasks that Test did.
			Assert.Equal(2, oSet.CompletionTasks.Length);
			// Each output takes the size of its layout, placed at origin 0,0.
			Assert.Equal(new Rectangle(0, 0, 1024, 768), new OutputInfo(SECOND_DISPLAY, 1).Area);
			Assert.Equal(new Rectangle(0, 0, 800, 600), new OutputInfo(SECOND_DISPLAY, 2).Area);
		}

		[Fact]
		public void SetAdapterAttributes_AnAttributeThatIsNotAdjustable_FailsApply()
		{
			SetAdapterAttributes oSet = new SetAdapterAttributes(SECOND_DISPLAY);
			oSet.MotionComp = DeviceAttributeID.MOTIONCOMP_ON;
			// At least one of these two is not adjustable, and that single failure leaves no
			// completion tasks.
			oSet.BusMastering = 1;
			Assert.False(oSet.Apply());
			Assert.Empty(oSet.CompletionTasks);
		}

		[Fact]
		public void SetDisplayAttributes_Apply_SucceedsForAdjustableAttributesOnly()
		{
			SetDisplayAttributes oSet = new SetDisplayAttributes(SECOND_DISPLAY);
			oSet.LargeCursors = true;
			oSet.AlphaCursors = false;
			// A repeated set stands once in the list and once in its count.
			oSet.LargeCursors = false;
			Assert.True(oSet.Apply());
			// Supported lists six display IDs but only five are adjustable; this set makes Test
			// fail.
			oSet.Portrait = true;
			Assert.False(oSet.Test());
		}

		[Fact]
		public void AnUnknownDisplay_GivesEmptyListsAndFailsApply()
		{
			Assert.Empty(new FindSupportedAdapterAttributes(UNKNOWN_DISPLAY).SupportedAttributes);
			Assert.Empty(new FindSupportedDisplayAttributes(UNKNOWN_DISPLAY).SupportedAttributes);
			Assert.Empty(new FindAdjustableDisplayAttributes(UNKNOWN_DISPLAY).AdjustableAttributes);
			SetDisplayAttributes oSetDisplay = new SetDisplayAttributes(UNKNOWN_DISPLAY);
			oSetDisplay.ColorCursors = true;
			Assert.False(oSetDisplay.Apply());
			SetAdapterAttributes oSetAdapter = new SetAdapterAttributes(UNKNOWN_DISPLAY);
			oSetAdapter.AGPSpeed = DeviceAttributeID.AGPSPEED_2X;
			Assert.False(oSetAdapter.Apply());
		}
	}
}
