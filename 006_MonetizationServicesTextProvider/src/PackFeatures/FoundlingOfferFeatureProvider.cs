/*
 * Builds the ordered list of pack features for an offer, one fixed list per offer type. Provide
 * sends the plain and pack variant of each offer type to the same helper. Each helper returns a
 * freshly built list of the same eight resource texts in the same order. The lists differ only in
 * which entries are highlighted. Subscription and lifetime highlight all eight. Trial highlights
 * all eight only when the TrialWithAllFeaturesSplitTest check passes, and otherwise just the first
 * three.
 */
using System;
using System.Collections.Generic;
using SplitTesting;
using SplitTesting.Tests;
using Monetization.Payments;

namespace Monetization.Services.TextProviders.PackFeatures
{
    using Monetization.Resources;

    /// <summary>
    /// Unlike OfferFeatureProvider, holds no state and applies no toggle filtering after choosing a
    /// list, so what a helper returns is exactly what callers get.
    /// </summary>
    public class FoundlingOfferFeatureProvider : IOfferFeatureProvider
    {
        /// <summary>
        /// Selects the helper by offer type. The plain and pack form of trial, subscription and
        /// lifetime share a helper, so OfferType.TrialPack and OfferType.Trial, for example, yield
        /// the same list.
        /// </summary>
        public List<PackFeature> Provide(OfferType offerType, OfferwallTunnel offerwallTunnel)
        {
            switch (offerType)
            {
                // Trial and TrialPack fall through together, since C# allows stacked case labels
                // with no statements between them.
                case OfferType.Trial:
                case OfferType.TrialPack:
                    return ProvideTrialFeatures(offerwallTunnel);
                case OfferType.Subscription:
                case OfferType.SubscriptionPack:
                    return ProvideSubscriptionFeatures(offerwallTunnel);
                case OfferType.Lifetime:
                case OfferType.LifetimePack:
                    return ProvideLifetimeFeatures(offerwallTunnel);
            }
            // Reached only for an OfferType value outside the six cases above, including any
            // undefined integer cast to the enum; the exception carries the parameter name and the
            // offending value.
            throw new ArgumentOutOfRangeException("offerType", offerType, null);
        }

        /// <summary>
        /// Returns the trial list. Both branches hold the same eight texts in the same order, so
        /// only the highlight flags change with the split test outcome.
        /// </summary>
        private List<PackFeature> ProvideTrialFeatures(OfferwallTunnel offerwallTunnel)
        {
            // When the split test check returns true, every entry is highlighted; when it returns
            // false, control falls through to the second list. The check is made afresh on each
            // call rather than cached here.
            if (SplitTests.Get<TrialWithAllFeaturesSplitTest>().AddedAndRolledWith(TrialWithAllFeaturesSplitTest.Groups.Enabled))
            {
                // A new list is built per call, so a caller may modify it without affecting later
                // calls.
                return new List<PackFeature>()
                {
                    new PackFeature
                    {
                        // The order is NewDesign7, 1, 2, 3, 8, 4, 5, 6. Every list in this class
                        // uses this same order, so reordering one without the others makes the
                        // offer types disagree.
                        FeatureText = Monetization.FoundlingMegaPackFeatureNewDesign7,
                        IsHighlighted = true
                    },
                    new PackFeature
                    {
                        FeatureText = Monetization.FoundlingMegaPackFeatureNewDesign1,
                        IsHighlighted = true
                    },
                    new PackFeature
                    {
                        FeatureText = Monetization.FoundlingMegaPackFeatureNewDesign2,
                        IsHighlighted = true
                    },
                    new PackFeature
                    {
                        FeatureText = Monetization.FoundlingMegaPackFeatureNewDesign3,
                        IsHighlighted = true
                    },
                    new PackFeature
                    {
                        FeatureText = Monetization.FoundlingMegaPackFeatureNewDesign8,
                        IsHighlighted = true
                    },
                    new PackFeature
                    {
                        FeatureText = Monetization.FoundlingMegaPackFeatureNewDesign4,
                        IsHighlighted = true
                    },
                    new PackFeature
                    {
                        FeatureText = Monetization.FoundlingMegaPackFeatureNewDesign5,
                        IsHighlighted = true
                    },
                    new PackFeature
                    {
                        FeatureText = Monetization.FoundlingMegaPackFeatureNewDesign6,
                        IsHighlighted = true
                    }
                };
            }

            // Default trial list: the first three entries (NewDesign7, 1, 2) are highlighted, and
            // the other five keep IsHighlighted at its default of false.
            return new List<PackFeature>()
                {
                    new PackFeature
                    {
                        FeatureText = Monetization.FoundlingMegaPackFeatureNewDesign7,
                        IsHighlighted = true
                    },
                    new PackFeature
                    {
                        FeatureText = Monetization.FoundlingMegaPackFeatureNewDesign1,
                        IsHighlighted = true
                    },
                    new PackFeature
                    {
                        FeatureText = Monetization.FoundlingMegaPackFeatureNewDesign2,
                        IsHighlighted = true
                    },
                    new PackFeature
                    {
                        FeatureText = Monetization.FoundlingMegaPackFeatureNewDesign3
                    },
                    new PackFeature
                    {
                        FeatureText = Monetization.FoundlingMegaPackFeatureNewDesign8
                    },
                    new PackFeature
                    {
                        FeatureText = Monetization.FoundlingMegaPackFeatureNewDesign4
                    },
                    new PackFeature
                    {
                        FeatureText = Monetization.FoundlingMegaPackFeatureNewDesign5
                    },
                    new PackFeature
                    {
                        FeatureText = Monetization.FoundlingMegaPackFeatureNewDesign6
                    }
                };
        }

        /// <summary>
        /// Subscription and pack subscription share this list, with all eight entries highlighted.
        /// Its content is the same as the trial list when the split test check passes.
        /// </summary>
        private List<PackFeature> ProvideSubscriptionFeatures(OfferwallTunnel offerwallTunnel)
        {
            return new List<PackFeature>()
                {
                    new PackFeature
                    {
                        FeatureText = Monetization.FoundlingMegaPackFeatureNewDesign7,
                        IsHighlighted = true
                    },
                    new PackFeature
                    {
                        FeatureText = Monetization.FoundlingMegaPackFeatureNewDesign1,
                        IsHighlighted = true
                    },
                    new PackFeature
                    {
                        FeatureText = Monetization.FoundlingMegaPackFeatureNewDesign2,
                        IsHighlighted = true
                    },
                    new PackFeature
                    {
                        FeatureText = Monetization.FoundlingMegaPackFeatureNewDesign3,
                        IsHighlighted = true
                    },
                    new PackFeature
                    {
                        FeatureText = Monetization.FoundlingMegaPackFeatureNewDesign8,
                        IsHighlighted = true
                    },
                    new PackFeature
                    {
                        FeatureText = Monetization.FoundlingMegaPackFeatureNewDesign4,
                        IsHighlighted = true
                    },
                    new PackFeature
                    {
                        FeatureText = Monetization.FoundlingMegaPackFeatureNewDesign5,
                        IsHighlighted = true
                    },
                    new PackFeature
                    {
                        FeatureText = Monetization.FoundlingMegaPackFeatureNewDesign6,
                        IsHighlighted = true
                    }
                };
        }

        /// <summary>
        /// Lifetime and pack lifetime share this list. Its content matches the subscription list
        /// exactly, entry for entry, including the all-highlighted flags.
        /// </summary>
        private List<PackFeature> ProvideLifetimeFeatures(OfferwallTunnel offerwallTunnel)
        {
            return new List<PackFeature>()
                {
                    new PackFeature
                    {
                        // As in the subscription list, NewDesign7 leads and NewDesign6 closes the
                        // list.
                        FeatureText = Monetization.FoundlingMegaPackFeatureNewDesign7,
                        IsHighlighted = true
                    },
                    new PackFeature
                    {
                        FeatureText = Monetization.FoundlingMegaPackFeatureNewDesign1,
                        IsHighlighted = true
                    },
                    new PackFeature
                    {
                        FeatureText = Monetization.FoundlingMegaPackFeatureNewDesign2,
                        IsHighlighted = true
                    },
                    new PackFeature
                    {
                        FeatureText = Monetization.FoundlingMegaPackFeatureNewDesign3,
                        IsHighlighted = true
                    },
                    new PackFeature
                    {
                        FeatureText = Monetization.FoundlingMegaPackFeatureNewDesign8,
                        IsHighlighted = true
                    },
                    new PackFeature
                    {
                        FeatureText = Monetization.FoundlingMegaPackFeatureNewDesign4,
                        IsHighlighted = true
                    },
                    new PackFeature
                    {
                        FeatureText = Monetization.FoundlingMegaPackFeatureNewDesign5,
                        IsHighlighted = true
                    },
                    new PackFeature
                    {
                        FeatureText = Monetization.FoundlingMegaPackFeatureNewDesign6,
                        IsHighlighted = true
                    }
                };
        }
    }
}
