/*
 * Fills the inherited purchase form text properties from localized resources in the constructor,
 * so each new instance carries a fixed set of texts with an empty extra features title.
 */
namespace Monetization.Services.TextProviders.PackForms
{
    using Monetization.Resources;

    public class InfinitePackFormsTextProvider : PackFormsTextProviderBase
    {
        public InfinitePackFormsTextProvider()
        {
            PurchaseHeader = Monetization.FACInfinitePackPurchaseHeader;
            PurchaseBodyTopText = Monetization.FACInfinitePackPurchaseBodyTop;
            PurchaseBodyDescriptionText = Monetization.ChooseSubscriptionPlanTextFirstRow;
            PurchaseBodyAdditionalDescriptionText = Monetization.ChooseSubscriptionPlanTextSecondRow;
            PayPalButtonText = Monetization.PayPalButtonText;
            PayWithCardButtonText = Monetization.PayWithCardButtonText;
            // Set explicitly to empty text rather than a resource, unlike the premium variant,
            // which fills this title.
            ExtraFeaturesTitle = string.Empty;
        }
    }
}
