/*
 * Supplies the cart title and description for the download insurance add-on, each returned
 * straight from a localized resource through IAdditionalItemTextProvider.
 */
namespace Monetization.Services.TextProviders.AdditionalItems
{
    using Monetization.Resources;

    public class DownloadInsuranceServiceTextProvider : IAdditionalItemTextProvider
    {
        public string Title
        {
            get { return Monetization.DownloadInsuranceServiceStripeShoppingCartTitle; }
        }

        public string Description
        {
            get { return Monetization.DownloadInsuranceServiceStripeShoppingCartDescription; }
        }
    }
}
