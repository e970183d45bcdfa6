/*
 * Builds the ordered, partly highlighted list of pack features for an offer from the offer type
 * and the offerwall tunnel, then adjusts it with build toggles and a file-count survey check.
 * Provide first picks a helper by offer type, and that helper picks one of four fixed lists by
 * tunnel, throwing for anything else. Provide then drops the FVCMegaPackFeatureNewDesign14 entry
 * when DownloadEnabledBuildConfigToggle is off. Outside the Foundling build toggle and the
 * PremiumPack tunnel, it puts NewDesign0 first and drops NewDesign14 when the detector reports a
 * multiple-files survey. The only instance state is the injected detector.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Common.Services;
using Toggling;
using OfferType = Monetization.Payments.OfferType;

namespace Monetization.Services.TextProviders.PackFeatures
{
    using Monetization.Resources;

    /// <summary>
    /// Each call builds fresh lists, so repeated calls never see each other's insertions or
    /// removals. The only shared pieces are the detector and the static Configuration checks.
    /// </summary>
    public class OfferFeatureProvider : IOfferFeatureProvider
    {
        /// <summary>
        /// Consulted only in Provide, and only after the Foundling toggle check comes out false,
        /// because &amp;&amp; short-circuits left to right.
        /// </summary>
        private readonly IFileCountSurveyDetector _fileCountSurveyDetector;

        /// <summary>
        /// Stores the detector without a null check. A null detector goes unnoticed until Provide
        /// reaches the survey check, which then throws NullReferenceException when the Foundling
        /// toggle is off.
        /// </summary>
        public OfferFeatureProvider(IFileCountSurveyDetector fileCountSurveyDetector)
        {
            // The detector is kept as given; Provide asks it again on every call rather than
            // caching an answer.
            _fileCountSurveyDetector = fileCountSurveyDetector;
        }

        /// <summary>
        /// The helper lists set the result order, which only the two adjustments below then change:
        /// removal of the NewDesign14 entry and insertion of NewDesign0 at index 0. Worked case:
        /// Trial with SimpleDownloader starts as 2, 1, 9, 10, 14, 7, 8, 4. With the download toggle
        /// on, Foundling off and a multiple-files survey detected, inserting NewDesign0 gives nine
        /// entries. Removing 14 then leaves 0, 2, 1, 9, 10, 7, 8, 4.
        /// </summary>
        public List<PackFeature> Provide(OfferType offerType, Payments.OfferwallTunnel offerwallTunnel)
        {
            // Every branch of the switch either assigns this or throws, so it is definitely
            // assigned before the filters below.
            List<PackFeature> packFeatures;
            // The plain and pack form of each offer type share a helper; the tunnel is handed on
            // unchanged and decides the list inside it.
            switch (offerType)
            {
                // Trial and TrialPack stack on one label set, so both reach ProvideTrialFeatures
                // with the same tunnel.
                case OfferType.Trial:
                case OfferType.TrialPack:
                    packFeatures = ProvideTrialFeatures(offerwallTunnel);
                    break;
                case OfferType.Subscription:
                case OfferType.SubscriptionPack:
                    packFeatures = ProvideSubscriptionFeatures(offerwallTunnel);
                    break;
                case OfferType.Lifetime:
                case OfferType.LifetimePack:
                    packFeatures = ProvideLifetimeFeatures(offerwallTunnel);
                    break;
                // Any value outside the six listed offer types, such as an undefined integer cast
                // to OfferType, ends here before any toggle is read.
                default:
                    throw new ArgumentOutOfRangeException("offerType", offerType, null);
            }

            // When DownloadEnabledBuildConfigToggle is off, the NewDesign14 entry is removed for
            // every tunnel that lists it, namely SimpleDownloader and PremiumPack. YtmpJamService
            // and Mp3Converter lists never contain it, so they pass through unchanged. For
            // PremiumPack this removes the highlighted first entry, leaving seven items that start
            // with NewDesign2.
            if (!Configuration.IsEnabled<DownloadEnabledBuildConfigToggle>())
            {
                // String != compares contents, so any entry whose text equals the NewDesign14
                // resource is dropped. Where plus ToList yields a new list rather than editing the
                // old one in place.
                packFeatures
                    = packFeatures
                        .Where(f => f.FeatureText != Monetization.FVCMegaPackFeatureNewDesign14).ToList();
            }

            // All three conditions must hold, and they are checked left to right with
            // short-circuiting, so the detector is asked only when the Foundling toggle is off.
            // The PremiumPack exclusion comes last, so that tunnel keeps NewDesign14 at the front
            // whenever the download toggle is on.
            if (!Configuration.IsEnabled<FoundlingBuildConfigToggle>()
                && _fileCountSurveyDetector.IsMultipleFilesSurveyDetect()
                && offerwallTunnel != Payments.OfferwallTunnel.PremiumPack)
            {
                // Insert at index 0 shifts every existing entry one place back, so NewDesign0
                // becomes the first entry, highlighted, and the list grows by one before the
                // removal below.
                packFeatures
                .Insert(0, new PackFeature
                {
                    FeatureText = Monetization.FVCMegaPackFeatureNewDesign0,
                    IsHighlighted = true
                });
                // Runs after the insertion and repeats the earlier filter, so NewDesign14 is gone
                // in this branch even with the download toggle on. When both filters apply, the
                // second finds nothing more to remove.
                packFeatures
                    = packFeatures
                        .Where(f => f.FeatureText != Monetization.FVCMegaPackFeatureNewDesign14).ToList();
            }

            // The caller receives the list built in this call; it is not cached or shared.
            return packFeatures;
        }

        /// <summary>
        /// Trial lists differ from the subscription and lifetime ones only in highlighting: each
        /// tunnel keeps the same texts in the same order, with just the leading entries
        /// highlighted. SimpleDownloader highlights two, YtmpJamService four, and Mp3Converter and
        /// PremiumPack three.
        /// </summary>
        private List<PackFeature> ProvideTrialFeatures(Payments.OfferwallTunnel offerwallTunnel)
        {
            // The switch covers four tunnels; any other value falls out of it to the throw at the
            // end of the method.
            switch (offerwallTunnel)
            {
                case Payments.OfferwallTunnel.SimpleDownloader:
                    // SimpleDownloader trial order is 2, 1, 9, 10, 14, 7, 8, 4. NewDesign14 sits
                    // in the middle, so the Provide filters can take it out from there.
                    return new List<PackFeature>
                    {
                        new PackFeature
                        {
                            // Trial highlighting stops after the first two entries here; the
                            // remaining six keep IsHighlighted false by default.
                            FeatureText = Monetization.FVCMegaPackFeatureNewDesign2,
                            IsHighlighted = true
                        },
                        new PackFeature
                        {
                            FeatureText = Monetization.FVCMegaPackFeatureNewDesign1,
                            IsHighlighted = true
                        },
                        new PackFeature
                        {
                            FeatureText = Monetization.FVCMegaPackFeatureNewDesign9
                        },
                        new PackFeature
                        {
                            FeatureText = Monetization.FVCMegaPackFeatureNewDesign10
                        },
                        new PackFeature
                        {
                            FeatureText = Monetization.FVCMegaPackFeatureNewDesign14
                        },
                        new PackFeature
                        {
                            FeatureText = Monetization.FVCMegaPackFeatureNewDesign7
                        },
                        new PackFeature
                        {
                            FeatureText = Monetization.FVCMegaPackFeatureNewDesign8
                        },
                        new PackFeature
                        {
                            FeatureText = Monetization.FVCMegaPackFeatureNewDesign4
                        }
                    };
                case Payments.OfferwallTunnel.YtmpJamService:
                    // YtmpJamService trial has seven entries: 2, 15, 4, 1, 9, 10, 8, with the
                    // first four highlighted. It has no NewDesign7 or NewDesign14, so the download
                    // filter never changes it.
                    return new List<PackFeature>
                    {
                        new PackFeature
                        {
                            // NewDesign15 appears only in YtmpJamService lists, second in each.
                            FeatureText = Monetization.FVCMegaPackFeatureNewDesign2,
                            IsHighlighted = true
                        },
                        new PackFeature
                        {
                            FeatureText = Monetization.FVCMegaPackFeatureNewDesign15,
                            IsHighlighted = true
                        },
                        new PackFeature
                        {
                            FeatureText = Monetization.FVCMegaPackFeatureNewDesign4,
                            IsHighlighted = true
                        },
                        new PackFeature
                        {
                            FeatureText = Monetization.FVCMegaPackFeatureNewDesign1,
                            IsHighlighted = true
                        },
                        new PackFeature
                        {
                            FeatureText = Monetization.FVCMegaPackFeatureNewDesign9
                        },
                        new PackFeature
                        {
                            FeatureText = Monetization.FVCMegaPackFeatureNewDesign10
                        },
                        new PackFeature
                        {
                            FeatureText = Monetization.FVCMegaPackFeatureNewDesign8
                        }
                    };
                case Payments.OfferwallTunnel.Mp3Converter:
                    // Mp3Converter trial leads with NewDesign12 and otherwise follows the
                    // SimpleDownloader order minus NewDesign14: 12, 2, 1, 9, 10, 7, 8, 4, with the
                    // first three highlighted.
                    return new List<PackFeature>
                    {
                        new PackFeature
                        {
                            // NewDesign12 appears only in Mp3Converter lists, always first.
                            FeatureText = Monetization.FVCMegaPackFeatureNewDesign12,
                            IsHighlighted = true
                        },
                        new PackFeature
                        {
                            FeatureText = Monetization.FVCMegaPackFeatureNewDesign2,
                            IsHighlighted = true
                        },
                        new PackFeature
                        {
                            FeatureText = Monetization.FVCMegaPackFeatureNewDesign1,
                            IsHighlighted = true
                        },
                        new PackFeature
                        {
                            FeatureText = Monetization.FVCMegaPackFeatureNewDesign9
                        },
                        new PackFeature
                        {
                            FeatureText = Monetization.FVCMegaPackFeatureNewDesign10
                        },
                        new PackFeature
                        {
                            FeatureText = Monetization.FVCMegaPackFeatureNewDesign7
                        },
                        new PackFeature
                        {
                            FeatureText = Monetization.FVCMegaPackFeatureNewDesign8
                        },
                        new PackFeature
                        {
                            FeatureText = Monetization.FVCMegaPackFeatureNewDesign4
                        }
                    };
                case Payments.OfferwallTunnel.PremiumPack:
                    // PremiumPack trial moves NewDesign14 to the front and highlights it along
                    // with 2 and 1. Provide never inserts NewDesign0 for this tunnel, but with the
                    // download toggle off the leading 14 is still removed, leaving seven entries.
                    return new List<PackFeature>
                    {
                        new PackFeature
                        {
                            // This is the entry both Provide filters target; here it leads the
                            // list and is highlighted.
                            FeatureText = Monetization.FVCMegaPackFeatureNewDesign14,
                            IsHighlighted = true
                        },
                        new PackFeature
                        {
                            FeatureText = Monetization.FVCMegaPackFeatureNewDesign2,
                            IsHighlighted = true
                        },
                        new PackFeature
                        {
                            FeatureText = Monetization.FVCMegaPackFeatureNewDesign1,
                            IsHighlighted = true
                        },
                        new PackFeature
                        {
                            FeatureText = Monetization.FVCMegaPackFeatureNewDesign9
                        },
                        new PackFeature
                        {
                            FeatureText = Monetization.FVCMegaPackFeatureNewDesign10
                        },
                        new PackFeature
                        {
                            FeatureText = Monetization.FVCMegaPackFeatureNewDesign7
                        },
                        new PackFeature
                        {
                            FeatureText = Monetization.FVCMegaPackFeatureNewDesign8
                        },
                        new PackFeature
                        {
                            FeatureText = Monetization.FVCMegaPackFeatureNewDesign4
                        }
                    };
            }
            // Reached for any tunnel other than the four cases; the exception names
            // offerwallTunnel and carries the value.
            throw new ArgumentOutOfRangeException("offerwallTunnel", offerwallTunnel, null);
        }

        /// <summary>
        /// Same tunnels, texts and order as the trial lists, but every entry is highlighted. Its
        /// lists match ProvideLifetimeFeatures entry for entry.
        /// </summary>
        private List<PackFeature> ProvideSubscriptionFeatures(Payments.OfferwallTunnel offerwallTunnel)
        {
            // Same four tunnels as the trial helper; the order of the case labels has no effect on
            // the result.
            switch (offerwallTunnel)
            {
                case Payments.OfferwallTunnel.SimpleDownloader:
                    // SimpleDownloader subscription: 2, 1, 9, 10, 14, 7, 8, 4, all highlighted.
                    return new List<PackFeature>
                    {
                        new PackFeature
                        {
                            // Unlike the trial version, IsHighlighted is set on every entry from
                            // here to the end of the list.
                            FeatureText = Monetization.FVCMegaPackFeatureNewDesign2,
                            IsHighlighted = true
                        },
                        new PackFeature
                        {
                            FeatureText = Monetization.FVCMegaPackFeatureNewDesign1,
                            IsHighlighted = true
                        },
                        new PackFeature
                        {
                            FeatureText = Monetization.FVCMegaPackFeatureNewDesign9,
                            IsHighlighted = true
                        },
                        new PackFeature
                        {
                            FeatureText = Monetization.FVCMegaPackFeatureNewDesign10,
                            IsHighlighted = true
                        },
                        new PackFeature
                        {
                            FeatureText = Monetization.FVCMegaPackFeatureNewDesign14,
                            IsHighlighted = true
                        },
                        new PackFeature
                        {
                            FeatureText = Monetization.FVCMegaPackFeatureNewDesign7,
                            IsHighlighted = true
                        },
                        new PackFeature
                        {
                            FeatureText = Monetization.FVCMegaPackFeatureNewDesign8,
                            IsHighlighted = true
                        },
                        new PackFeature
                        {
                            FeatureText = Monetization.FVCMegaPackFeatureNewDesign4,
                            IsHighlighted = true
                        }
                    };
                case Payments.OfferwallTunnel.YtmpJamService:
                    // YtmpJamService subscription: seven entries 2, 15, 4, 1, 9, 10, 8, all
                    // highlighted. It has no NewDesign14, so only a NewDesign0 insertion can
                    // change it.
                    return new List<PackFeature>
                    {
                        new PackFeature
                        {
                            // Same first two texts as the trial YtmpJamService list, now with all
                            // seven flags set.
                            FeatureText = Monetization.FVCMegaPackFeatureNewDesign2,
                            IsHighlighted = true
                        },
                        new PackFeature
                        {
                            FeatureText = Monetization.FVCMegaPackFeatureNewDesign15,
                            IsHighlighted = true
                        },
                        new PackFeature
                        {
                            FeatureText = Monetization.FVCMegaPackFeatureNewDesign4,
                            IsHighlighted = true
                        },
                        new PackFeature
                        {
                            FeatureText = Monetization.FVCMegaPackFeatureNewDesign1,
                            IsHighlighted = true
                        },
                        new PackFeature
                        {
                            FeatureText = Monetization.FVCMegaPackFeatureNewDesign9,
                            IsHighlighted = true
                        },
                        new PackFeature
                        {
                            FeatureText = Monetization.FVCMegaPackFeatureNewDesign10,
                            IsHighlighted = true
                        },
                        new PackFeature
                        {
                            FeatureText = Monetization.FVCMegaPackFeatureNewDesign8,
                            IsHighlighted = true
                        }
                    };
                case Payments.OfferwallTunnel.Mp3Converter:
                    // Mp3Converter subscription: 12, 2, 1, 9, 10, 7, 8, 4, all highlighted.
                    return new List<PackFeature>
                    {
                        new PackFeature
                        {
                            FeatureText = Monetization.FVCMegaPackFeatureNewDesign12,
                            IsHighlighted = true
                        },
                        new PackFeature
                        {
                            FeatureText = Monetization.FVCMegaPackFeatureNewDesign2,
                            IsHighlighted = true
                        },
                        new PackFeature
                        {
                            FeatureText = Monetization.FVCMegaPackFeatureNewDesign1,
                            IsHighlighted = true
                        },
                        new PackFeature
                        {
                            FeatureText = Monetization.FVCMegaPackFeatureNewDesign9,
                            IsHighlighted = true
                        },
                        new PackFeature
                        {
                            FeatureText = Monetization.FVCMegaPackFeatureNewDesign10,
                            IsHighlighted = true
                        },
                        new PackFeature
                        {
                            FeatureText = Monetization.FVCMegaPackFeatureNewDesign7,
                            IsHighlighted = true
                        },
                        new PackFeature
                        {
                            FeatureText = Monetization.FVCMegaPackFeatureNewDesign8,
                            IsHighlighted = true
                        },
                        new PackFeature
                        {
                            FeatureText = Monetization.FVCMegaPackFeatureNewDesign4,
                            IsHighlighted = true
                        }
                    };
                case Payments.OfferwallTunnel.PremiumPack:
                    // PremiumPack subscription: 14, 2, 1, 9, 10, 7, 8, 4, all highlighted; the
                    // survey branch in Provide skips this tunnel.
                    return new List<PackFeature>
                    {
                        new PackFeature
                        {
                            // With the download toggle off, this highlighted leader is removed and
                            // NewDesign2 becomes first.
                            FeatureText = Monetization.FVCMegaPackFeatureNewDesign14,
                            IsHighlighted = true
                        },
                        new PackFeature
                        {
                            FeatureText = Monetization.FVCMegaPackFeatureNewDesign2,
                            IsHighlighted = true
                        },
                        new PackFeature
                        {
                            FeatureText = Monetization.FVCMegaPackFeatureNewDesign1,
                            IsHighlighted = true
                        },
                        new PackFeature
                        {
                            FeatureText = Monetization.FVCMegaPackFeatureNewDesign9,
                            IsHighlighted = true
                        },
                        new PackFeature
                        {
                            FeatureText = Monetization.FVCMegaPackFeatureNewDesign10,
                            IsHighlighted = true
                        },
                        new PackFeature
                        {
                            FeatureText = Monetization.FVCMegaPackFeatureNewDesign7,
                            IsHighlighted = true
                        },
                        new PackFeature
                        {
                            FeatureText = Monetization.FVCMegaPackFeatureNewDesign8,
                            IsHighlighted = true
                        },
                        new PackFeature
                        {
                            FeatureText = Monetization.FVCMegaPackFeatureNewDesign4,
                            IsHighlighted = true
                        }
                    };
            }

            // Unmatched tunnels throw here, after Provide has already accepted the offer type.
            throw new ArgumentOutOfRangeException("offerwallTunnel", offerwallTunnel, null);
        }

        /// <summary>
        /// Identical in every list and flag to ProvideSubscriptionFeatures. A change to one has to
        /// be copied to the other to keep subscription and lifetime offers listing the same
        /// features.
        /// </summary>
        private List<PackFeature> ProvideLifetimeFeatures(Payments.OfferwallTunnel offerwallTunnel)
        {
            // Unknown tunnels fall through to the throw below the switch.
            switch (offerwallTunnel)
            {
                case Payments.OfferwallTunnel.SimpleDownloader:
                    // SimpleDownloader lifetime: the same eight highlighted entries as the
                    // subscription list, with NewDesign14 fifth.
                    return new List<PackFeature>
                    {
                        new PackFeature
                        {
                            // Same leading pair as every SimpleDownloader list; in trial only
                            // these two are highlighted.
                            FeatureText = Monetization.FVCMegaPackFeatureNewDesign2,
                            IsHighlighted = true
                        },
                        new PackFeature
                        {
                            FeatureText = Monetization.FVCMegaPackFeatureNewDesign1,
                            IsHighlighted = true
                        },
                        new PackFeature
                        {
                            FeatureText = Monetization.FVCMegaPackFeatureNewDesign9,
                            IsHighlighted = true
                        },
                        new PackFeature
                        {
                            FeatureText = Monetization.FVCMegaPackFeatureNewDesign10,
                            IsHighlighted = true
                        },
                        new PackFeature
                        {
                            FeatureText = Monetization.FVCMegaPackFeatureNewDesign14,
                            IsHighlighted = true
                        },
                        new PackFeature
                        {
                            FeatureText = Monetization.FVCMegaPackFeatureNewDesign7,
                            IsHighlighted = true
                        },
                        new PackFeature
                        {
                            FeatureText = Monetization.FVCMegaPackFeatureNewDesign8,
                            IsHighlighted = true
                        },
                        new PackFeature
                        {
                            FeatureText = Monetization.FVCMegaPackFeatureNewDesign4,
                            IsHighlighted = true
                        }
                    };
                case Payments.OfferwallTunnel.YtmpJamService:
                    // YtmpJamService lifetime: seven highlighted entries, starting with 2 and 15,
                    // matching the subscription list.
                    return new List<PackFeature>
                    {
                        new PackFeature
                        {
                            FeatureText = Monetization.FVCMegaPackFeatureNewDesign2,
                            IsHighlighted = true
                        },
                        new PackFeature
                        {
                            FeatureText = Monetization.FVCMegaPackFeatureNewDesign15,
                            IsHighlighted = true
                        },
                        new PackFeature
                        {
                            FeatureText = Monetization.FVCMegaPackFeatureNewDesign4,
                            IsHighlighted = true
                        },
                        new PackFeature
                        {
                            FeatureText = Monetization.FVCMegaPackFeatureNewDesign1,
                            IsHighlighted = true
                        },
                        new PackFeature
                        {
                            FeatureText = Monetization.FVCMegaPackFeatureNewDesign9,
                            IsHighlighted = true
                        },
                        new PackFeature
                        {
                            FeatureText = Monetization.FVCMegaPackFeatureNewDesign10,
                            IsHighlighted = true
                        },
                        new PackFeature
                        {
                            FeatureText = Monetization.FVCMegaPackFeatureNewDesign8,
                            IsHighlighted = true
                        }
                    };
                case Payments.OfferwallTunnel.Mp3Converter:
                    // Mp3Converter lifetime: eight highlighted entries led by NewDesign12, as in
                    // the subscription list.
                    return new List<PackFeature>
                    {
                        new PackFeature
                        {
                            FeatureText = Monetization.FVCMegaPackFeatureNewDesign12,
                            IsHighlighted = true
                        },
                        new PackFeature
                        {
                            FeatureText = Monetization.FVCMegaPackFeatureNewDesign2,
                            IsHighlighted = true
                        },
                        new PackFeature
                        {
                            FeatureText = Monetization.FVCMegaPackFeatureNewDesign1,
                            IsHighlighted = true
                        },
                        new PackFeature
                        {
                            FeatureText = Monetization.FVCMegaPackFeatureNewDesign9,
                            IsHighlighted = true
                        },
                        new PackFeature
                        {
                            FeatureText = Monetization.FVCMegaPackFeatureNewDesign10,
                            IsHighlighted = true
                        },
                        new PackFeature
                        {
                            FeatureText = Monetization.FVCMegaPackFeatureNewDesign7,
                            IsHighlighted = true
                        },
                        new PackFeature
                        {
                            FeatureText = Monetization.FVCMegaPackFeatureNewDesign8,
                            IsHighlighted = true
                        },
                        new PackFeature
                        {
                            FeatureText = Monetization.FVCMegaPackFeatureNewDesign4,
                            IsHighlighted = true
                        }
                    };
                case Payments.OfferwallTunnel.PremiumPack:
                    // PremiumPack lifetime: NewDesign14 first, then 2, 1, 9, 10, 7, 8, 4, all
                    // highlighted.
                    return new List<PackFeature>
                    {
                        new PackFeature
                        {
                            // Stays first only while DownloadEnabledBuildConfigToggle is on;
                            // PremiumPack never gets NewDesign0 inserted ahead of it.
                            FeatureText = Monetization.FVCMegaPackFeatureNewDesign14,
                            IsHighlighted = true
                        },
                        new PackFeature
                        {
                            FeatureText = Monetization.FVCMegaPackFeatureNewDesign2,
                            IsHighlighted = true
                        },
                        new PackFeature
                        {
                            FeatureText = Monetization.FVCMegaPackFeatureNewDesign1,
                            IsHighlighted = true
                        },
                        new PackFeature
                        {
                            FeatureText = Monetization.FVCMegaPackFeatureNewDesign9,
                            IsHighlighted = true
                        },
                        new PackFeature
                        {
                            FeatureText = Monetization.FVCMegaPackFeatureNewDesign10,
                            IsHighlighted = true
                        },
                        new PackFeature
                        {
                            FeatureText = Monetization.FVCMegaPackFeatureNewDesign7,
                            IsHighlighted = true
                        },
                        new PackFeature
                        {
                            FeatureText = Monetization.FVCMegaPackFeatureNewDesign8,
                            IsHighlighted = true
                        },
                        new PackFeature
                        {
                            FeatureText = Monetization.FVCMegaPackFeatureNewDesign4,
                            IsHighlighted = true
                        }
                    };
            }

            // Same fallback as the other helpers: any tunnel outside the four cases raises
            // ArgumentOutOfRangeException.
            throw new ArgumentOutOfRangeException("offerwallTunnel", offerwallTunnel, null);
        }
    }
}
