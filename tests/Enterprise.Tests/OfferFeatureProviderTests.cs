/*
 * Tests the feature lists from OfferFeatureProvider and FoundlingOfferFeatureProvider by comparing
 * them with the resource strings aliased as Texts. The Provide helper sets both static toggles
 * before each call, so toggle values from earlier tests do not carry over. The last test registers
 * split tests in the static SplitTests registry, and they stay registered after it ends.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Common.Services;
using Monetization.Payments;
using Monetization.Services.TextProviders.PackFeatures;
using SplitTesting;
using SplitTesting.Tests;
using Toggling;
using Xunit;
using Texts = Monetization.Resources.Monetization;

namespace Enterprise.Tests
{
    public class OfferFeatureProviderTests
    {
        /// <summary>
        /// A survey stub whose field defaults to false, as in the test of unhandled input.
        /// </summary>
        private class SurveyAnswer : IFileCountSurveyDetector
        {
            public bool MultipleFiles;

            public bool IsMultipleFilesSurveyDetect()
            {
                return MultipleFiles;
            }
        }

        /// <summary>
        /// The helper always asks for OfferType.Trial, so these cases differ only in the toggles,
        /// the survey answer and the tunnel.
        /// </summary>
        private static List<PackFeature> Provide(bool downloadEnabled, bool foundlingBuild, bool multipleFiles, OfferwallTunnel offerwallTunnel)
        {
            Configuration.Set<DownloadEnabledBuildConfigToggle>(downloadEnabled);
            Configuration.Set<FoundlingBuildConfigToggle>(foundlingBuild);
            return new OfferFeatureProvider(new SurveyAnswer { MultipleFiles = multipleFiles }).Provide(OfferType.Trial, offerwallTunnel);
        }

        [Fact]
        public void DesignFourteenIsGoneWithTheDownloadToggleOff()
        {
            // With downloads on, SimpleDownloader includes design 14; with downloads off on the
            // PremiumPack tunnel, design 14 is missing and design 2 comes first.
            Assert.Contains(Provide(true, false, false, OfferwallTunnel.SimpleDownloader), f => f.FeatureText == Texts.FVCMegaPackFeatureNewDesign14);

            List<PackFeature> features = Provide(false, false, false, OfferwallTunnel.PremiumPack);

            Assert.DoesNotContain(features, f => f.FeatureText == Texts.FVCMegaPackFeatureNewDesign14);
            Assert.Equal(Texts.FVCMegaPackFeatureNewDesign2, features[0].FeatureText);
        }

        [Fact]
        public void MultipleFilesSurveyLeadsWithDesignZeroAndDropsDesignFourteen()
        {
            // When the survey says multiple files, design 0 comes first and is highlighted, design
            // 14 is dropped, and eight features remain.
            List<PackFeature> features = Provide(true, false, true, OfferwallTunnel.SimpleDownloader);

            Assert.Equal(Texts.FVCMegaPackFeatureNewDesign0, features[0].FeatureText);
            Assert.True(features[0].IsHighlighted);
            Assert.DoesNotContain(features, f => f.FeatureText == Texts.FVCMegaPackFeatureNewDesign14);
            Assert.Equal(8, features.Count);
        }

        [Fact]
        public void MultipleFilesSurveyIsSkippedInPremiumPackAndFoundlingBuilds()
        {
            // The survey answer is true in both calls, yet it is ignored on the PremiumPack
            // tunnel, where design 14 stays first, and in a foundling build.
            List<PackFeature> premiumPack = Provide(true, false, true, OfferwallTunnel.PremiumPack);
            Assert.Equal(Texts.FVCMegaPackFeatureNewDesign14, premiumPack[0].FeatureText);
            Assert.DoesNotContain(premiumPack, f => f.FeatureText == Texts.FVCMegaPackFeatureNewDesign0);

            List<PackFeature> foundlingBuild = Provide(true, true, true, OfferwallTunnel.SimpleDownloader);
            Assert.Contains(foundlingBuild, f => f.FeatureText == Texts.FVCMegaPackFeatureNewDesign14);
            Assert.DoesNotContain(foundlingBuild, f => f.FeatureText == Texts.FVCMegaPackFeatureNewDesign0);
        }

        [Fact]
        public void UnhandledOfferTypeOrTunnelThrows()
        {
            var provider = new OfferFeatureProvider(new SurveyAnswer());

            // Values cast from 99 lie outside both enums; either provider throws
            // ArgumentOutOfRangeException for either parameter.
            Assert.Throws<ArgumentOutOfRangeException>(() => provider.Provide((OfferType)99, OfferwallTunnel.SimpleDownloader));
            Assert.Throws<ArgumentOutOfRangeException>(() => provider.Provide(OfferType.Subscription, (OfferwallTunnel)99));
            Assert.Throws<ArgumentOutOfRangeException>(() => new FoundlingOfferFeatureProvider().Provide((OfferType)99, OfferwallTunnel.SimpleDownloader));
        }

        [Fact]
        public void FoundlingTrialHighlightsThreeItemsOrAllWithTheSplitTestEnabled()
        {
            // This test is registered but never rolled, so its CurrentGroup stays null; the trial
            // then highlights only the first three of its eight features.
            SplitTests.Add(new TrialWithAllFeaturesSplitTest());
            List<PackFeature> trial = new FoundlingOfferFeatureProvider().Provide(OfferType.Trial, OfferwallTunnel.Mp3Converter);
            Assert.Equal(new[] { true, true, true, false, false, false, false, false }, trial.Select(f => f.IsHighlighted));

            // Replacing it with an instance rolled with Enabled makes all eight highlighted for
            // TrialPack, while the feature texts and their order stay the same.
            var trialWithAllFeatures = new TrialWithAllFeaturesSplitTest();
            trialWithAllFeatures.Init(TrialWithAllFeaturesSplitTest.Groups.Enabled);
            SplitTests.Add(trialWithAllFeatures);
            List<PackFeature> allFeatures = new FoundlingOfferFeatureProvider().Provide(OfferType.TrialPack, OfferwallTunnel.Mp3Converter);
            Assert.Equal(8, allFeatures.Count(f => f.IsHighlighted));
            Assert.Equal(trial.Select(f => f.FeatureText), allFeatures.Select(f => f.FeatureText));
        }
    }
}
