/*
 * Supplies the cart title and description for the technical support add-on, each read straight
 * from a localized resource via IAdditionalItemTextProvider.
 */
namespace Monetization.Services.TextProviders.AdditionalItems
{
    using Monetization.Resources;

    public class TechnicalSupportTextProvider : IAdditionalItemTextProvider
    {
        public string Title
        {
            get { return Monetization.TechnicalSupportStripeShoppingCartTitle; }
        }

        public string Description
        {
            get { return Monetization.TechnicalSupportStripeShoppingCartDescription; }
        }
    }
}
