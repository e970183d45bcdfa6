/*
 * Exposes two checkout texts as read-only properties, each returned straight from a localized
 * resource whenever it is read.
 */
namespace Monetization.Services.TextProviders.ShoppingCart
{
    using Monetization.Resources;

    public class ShoppingCartAllFeaturesTextProvider
    {
        public string InAppCheckoutAllProductFeaturesTitle
        {
            get { return Monetization.InappCheckoutAllProductFeaturesTitle; }
        }

        public string InAppCheckoutSpecialOffer
        {
            get { return Monetization.InappCheckoutSpecialOffer; }
        }
    }
}
