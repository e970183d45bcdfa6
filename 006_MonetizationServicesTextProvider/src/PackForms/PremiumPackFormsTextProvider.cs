/*
 * Fills the inherited purchase form text properties from localized resources in the constructor,
 * giving each new instance fixed header, body, button and extra features texts.
 */
namespace Monetization.Services.TextProviders.PackForms
{
    using Monetization.Resources;

    public class PremiumPackFormsTextProvider : PackFormsTextProviderBase
    {
        public PremiumPackFormsTextProvider()
        {
            PurchaseHeader = Monetization.FVDInstallDravotoVideoDownloaderPremiumPackFull;
            PurchaseBodyTopText = Monetization.FVDUpgradeToKingLevel;
            PurchaseBodyDescriptionText = Monetization.ChooseSubscriptionPlanTextFirstRow;
            PurchaseBodyAdditionalDescriptionText = Monetization.ChooseSubscriptionPlanTextSecondRow;
            PayPalButtonText = Monetization.PayPalButtonText;
            // The card button here uses the BuyButtonText resource, not PayWithCardButtonText as
            // in the infinite pack form.
            PayWithCardButtonText = Monetization.BuyButtonText;
            ExtraFeaturesTitle = Monetization.FVDPremiumPackSuperFeaturesTitleShort;
        }
    }
}
