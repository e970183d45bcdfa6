/*
 * Supplies the cart title and description for the program activation key add-on, each read
 * straight from a localized resource via IAdditionalItemTextProvider.
 */
namespace Monetization.Services.TextProviders.AdditionalItems
{
    using Monetization.Resources;

    public class ProgramActivationKeyTextProvider : IAdditionalItemTextProvider
    {
        public string Title
        {
            get { return Monetization.ProgramActivationKeyStripeShoppingCartTitle; }
        }

        public string Description
        {
            get { return Monetization.ProgramActivationKeyStripeShoppingCartDescription; }
        }
    }
}
