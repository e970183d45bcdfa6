/*
 * Hands out shopping cart text providers. Each property get constructs a new instance, so repeated
 * reads return distinct objects and callers never share one.
 */
namespace Monetization.Services.TextProviders.ShoppingCart
{
    public class ShoppingCartTextProviderFactory
    {
        public ShoppingCartOneWeekTrialTextProvider OneWeekTrial
        {
            get
            {
                return new ShoppingCartOneWeekTrialTextProvider();
            }
        }

        public ShoppingCartAllFeaturesTextProvider AllFeatures
        {
            get
            {
                return new ShoppingCartAllFeaturesTextProvider();
            }
        }
    }
}
