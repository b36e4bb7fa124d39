using System.Collections;
using Matrox.PowerDesk.Escapes;
using Xunit;

namespace Escapes.Tests
{
	public class FeatureTests
	{
		private const string SECOND_DISPLAY = AdapterAndDisplayTests.SECOND_DISPLAY;
		private const int ZOOM = 2;
		/// <summary>
		/// ZOOM_HANDLE is the first of the two handles GetFeatureInstanceHandles reports for ZOOM
		/// (0x201, 0x202).
		/// </summary>
		private const uint ZOOM_HANDLE = 0x201;
		private const uint PIXELTOUCH_HANDLE = 0x401;
		private const uint MONITORADJUST_HANDLE = 0x601;

		[Fact]
		public void IsFeatureSupported_AndGetFeatureSupport_AnswerForKnownAndUnknownFeatureIDs()
		{
			Assert.True(new IsFeatureSupported(null, ZOOM).Supported);
			Assert.True(new GetFeatureSupport(null, ZOOM).Supported);
			// 99 is not a known feature ID, so both queries answer false rather than throwing.
			Assert.False(new IsFeatureSupported(null, 99).Supported);
			Assert.False(new GetFeatureSupport(null, 99).Supported);
			// A display that does not exist makes even ZOOM unsupported.
			Assert.False(new IsFeatureSupported(AdapterAndDisplayTests.UNKNOWN_DISPLAY, ZOOM).Supported);
		}

		[Fact]
		public void GetFeatureInstanceHandles_ListsTheFeaturesInstances()
		{
			Assert.Equal(new uint[] { 0x201, 0x202 }, (uint[])new GetFeatureInstanceHandles(null, ZOOM).FeatureHandles);
			Assert.Empty(new GetFeatureInstanceHandles(null, 99).FeatureHandles);
		}

		[Fact]
		public void GetFeatureSupportedSourcesAndDestinations_ListTheCombinations()
		{
			Assert.Equal(new ArrayList { 1, 2 }, new GetFeatureSupportedSources(null, ZOOM_HANDLE).SourcesCombinations);
			Assert.Equal(new ArrayList { 1, 2, 3 }, new GetFeatureSupportedDestinations(null, ZOOM_HANDLE).DestinationsCombinations);
			// An unknown handle gives empty lists, not an error.
			Assert.Empty(new GetFeatureSupportedSources(null, 0x999).SourcesCombinations);
			Assert.Empty(new GetFeatureSupportedDestinations(null, 0x999).DestinationsCombinations);
		}

		[Fact]
		public void FindFeatureAttributes_GiveTheSupportedAndAdjustableMasks()
		{
			Assert.Equal(7, new FindFeatureSourceSupportedAttributes(null, PIXELTOUCH_HANDLE, 1).SupportedAttributes);
			Assert.Equal(6, new FindFeatureSourcesAdjustableAttributes(null, PIXELTOUCH_HANDLE, 3).AdjustableAttributes);
			// The destination masks are the source values shifted up 16 bits: 7 becomes 0x70000
			// and 6 becomes 0x60000.
			Assert.Equal(0x70000, new FindFeatureDestinationSupportedAttributes(null, PIXELTOUCH_HANDLE, 2).SupportedAttributes);
			Assert.Equal(0x60000, new FindFeatureDestinationsAdjustableAttributes(null, PIXELTOUCH_HANDLE, 1).AdjustableAttributes);
			Assert.Equal(0, new FindFeatureDestinationSupportedAttributes(null, 0x999, 1).SupportedAttributes);
		}

		[Fact]
		public void SetFeatureActivatedState_Test_SucceedsForAKnownHandleOnly()
		{
			SetFeatureActivatedState oKnown = new SetFeatureActivatedState(null, MONITORADJUST_HANDLE);
			oKnown.FeatureState = true;
			Assert.True(oKnown.Test());
			// A passing Test queues exactly one task, aimed at output 1.
			gcDrvCompletionTask oTask = Assert.IsType<gcDrvCompletionTask>(Assert.Single(oKnown.CompletionTasks));
			Assert.Equal(1, oTask.poTaskInfo.ulOutputIndex);
			SetFeatureActivatedState oUnknown = new SetFeatureActivatedState(null, 0x999);
			oUnknown.FeatureState = true;
			Assert.False(oUnknown.Test());
			// A failing Test must leave the task list empty.
			Assert.Empty(oUnknown.CompletionTasks);
		}

		[Fact]
		public void UpdateFeatureOutputs_TestChangesNothing_ApplyMovesTheFeatureOntoTheDestinations()
		{
			UpdateFeatureOutputs oUpdate = new UpdateFeatureOutputs(SECOND_DISPLAY, ZOOM_HANDLE);
			oUpdate.Sources = 1;
			oUpdate.Destinations = 1;
			Assert.True(oUpdate.Apply());
			// Apply puts the handle on top of the destination stack ([^1]) and takes it off the
			// other output.
			Assert.Equal(ZOOM_HANDLE, new GetFeatureDestinationStack(SECOND_DISPLAY, 1).Features[^1]);
			Assert.DoesNotContain(ZOOM_HANDLE, new GetFeatureDestinationStack(SECOND_DISPLAY, 2).Features.ToArray());

			oUpdate.Destinations = 2;
			// Test only validates and queues a task for output 2; the stacks stay as the last
			// Apply left them.
			Assert.True(oUpdate.Test());
			gcDrvCompletionTask oTask = Assert.IsType<gcDrvCompletionTask>(Assert.Single(oUpdate.CompletionTasks));
			Assert.Equal(2, oTask.poTaskInfo.ulOutputIndex);
			Assert.DoesNotContain(ZOOM_HANDLE, new GetFeatureDestinationStack(SECOND_DISPLAY, 2).Features.ToArray());

			Assert.True(oUpdate.Apply());
			Assert.Equal(ZOOM_HANDLE, new GetFeatureDestinationStack(SECOND_DISPLAY, 2).Features[^1]);
			Assert.DoesNotContain(ZOOM_HANDLE, new GetFeatureDestinationStack(SECOND_DISPLAY, 1).Features.ToArray());
		}

		[Fact]
		public void UpdateFeatureOutputs_ACombinationTheFeatureDoesNotSupport_Fails()
		{
			UpdateFeatureOutputs oUpdate = new UpdateFeatureOutputs(SECOND_DISPLAY, ZOOM_HANDLE);
			oUpdate.Sources = 1;
			// ZOOM only lists destination combinations 1 to 3, so 4 is rejected.
			oUpdate.Destinations = 4;
			Assert.False(oUpdate.Test());
			Assert.False(new UpdateFeatureOutputs(SECOND_DISPLAY, 0x999).Test());
		}
	}
}
