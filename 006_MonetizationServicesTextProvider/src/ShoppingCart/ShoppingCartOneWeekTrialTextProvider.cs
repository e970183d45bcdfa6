/*
 * Exposes localized checkout texts as read-only properties, each read from resources on every get.
 * One title is derived at read time by editing another resource. One property carries
 * ShouldBeRemovedWithExperiment referencing a split test.
 */
using SplitTesting;
using SplitTesting.Tests;


namespace Monetization.Services.TextProviders.ShoppingCart
{
    using Monetization.Resources;

    public class ShoppingCartOneWeekTrialTextProvider
    {
        public string InAppCheckoutTwoProductFeaturesTitle
        {
            get { return Monetization.InappCheckoutTwoProductFeaturesTitle; }
        }

        public string Mp3InAppCheckoutTwoProductFeaturesTitle
        {
            // Derived from the two-product title rather than its own resource. String.Replace
            // swaps every "2" in the localized text for "3", so a title reading "2 ..." becomes "3
            // ...". Any other "2" in a translation changes too.
            get { return Monetization.InappCheckoutTwoProductFeaturesTitle.Replace("2", "3"); }
        }

        public string InAppCheckoutPartialProductFeaturesTitle
        {
            get { return Monetization.InappCheckoutPartialProductFeaturesTitle; }
        }

        public string InAppCheckoutSpecialOffer
        {
            get { return Monetization.InappCheckoutSpecialOffer; }
        }

        public string InAppCheckoutPromoDescription
        {
            get
            {
                return Monetization.InappCheckoutPromoDescription;
            }
        }

        public string InAppCheckoutFinishChargeDescription
        {
            get
            {
                return Monetization.InappCheckoutFinishChargeDescription;
            }
        }

        /// <summary>
        /// The attribute only marks the property with ChangingEmailsWithMp3JamGiftSplitTest; the
        /// getter itself does not consult the test.
        /// </summary>
        [ShouldBeRemovedWithExperiment(typeof (ChangingEmailsWithMp3JamGiftSplitTest))]
        public string InAppCheckoutFinishOneTimeChargeDescription
        {
            get
            {
                return Monetization.InappCheckoutFinishOneTimeChargeDescription;
            }
        }

        public string InAppCheckoutCancelTrialDescription
        {
            get
            {
                return Monetization.InappCheckoutCancelTrialDescription;
            }
        }

        public string InappCheckoutBuyWeekTrialSpecialOffer
        {
            get
            {
                return Monetization.InappCheckoutBuyWeekTrial;
            }
        }
    }
}
