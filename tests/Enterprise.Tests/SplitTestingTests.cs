/*
 * Tests the static SplitTests registry and the ImprovedOffers flag. AddedAndRolledWith is true
 * only for the very instance registered for its type, and only for the group it was rolled with.
 * An instance that was not registered, or a registered instance that was never rolled, answers
 * false.
 */
using SplitTesting;
using SplitTesting.Tests;
using Toggling;
using Xunit;

namespace Enterprise.Tests
{
    public class SplitTestingTests
    {
        [Fact]
        public void AddedAndRolledTestAnswersOnlyForItsGroup()
        {
            var presetWindow = new FVCDPresetWindowSplitTest();
            presetWindow.Init(FVCDPresetWindowSplitTest.Groups.NewPresetWindow);
            // Tests of two different types are held side by side, since the registry keys on the
            // type.
            SplitTests.Add(presetWindow);
            var blackBars = new RemoveBlackBarsFreeSplitTest();
            blackBars.Init(RemoveBlackBarsFreeSplitTest.Groups.Disabled);
            SplitTests.Add(blackBars);

            Assert.True(SplitTests.Get<FVCDPresetWindowSplitTest>().AddedAndRolledWith(FVCDPresetWindowSplitTest.Groups.NewPresetWindow));
            Assert.False(SplitTests.Get<FVCDPresetWindowSplitTest>().AddedAndRolledWith(FVCDPresetWindowSplitTest.Groups.Default));
            Assert.True(SplitTests.Get<RemoveBlackBarsFreeSplitTest>().AddedAndRolledWith(RemoveBlackBarsFreeSplitTest.Groups.Disabled));
            Assert.False(SplitTests.Get<RemoveBlackBarsFreeSplitTest>().AddedAndRolledWith(RemoveBlackBarsFreeSplitTest.Groups.Enabled));
        }

        [Fact]
        public void TestNeverAddedOrNeverRolledAnswersFalse()
        {
            var notAdded = new FVCDPresetWindowSplitTest();
            notAdded.Init(FVCDPresetWindowSplitTest.Groups.Default);
            // Adding a fresh instance replaces any earlier one of the same type, so the rolled
            // instance is not registered and the registered instance was never rolled.
            SplitTests.Add(new FVCDPresetWindowSplitTest());

            Assert.False(notAdded.AddedAndRolledWith(FVCDPresetWindowSplitTest.Groups.Default));
            Assert.False(SplitTests.Get<FVCDPresetWindowSplitTest>().AddedAndRolledWith(FVCDPresetWindowSplitTest.Groups.Default));
        }

        /// <summary>
        /// The cases show ImprovedOffers is true when either the holiday toggle or the foundling
        /// toggle is on, and false when both are off.
        /// </summary>
        [Theory]
        [InlineData(true, false, true)]
        [InlineData(false, true, true)]
        [InlineData(false, false, false)]
        public void ImprovedOffersNeedEitherToggle(bool holidayOffers, bool foundlingBuild, bool expected)
        {
            Configuration.Set<HolidayOffersModeConfigToggle>(holidayOffers);
            Configuration.Set<FoundlingBuildConfigToggle>(foundlingBuild);

            Assert.Equal(expected, ImprovedOffers.IsEnabled);
        }
    }
}
