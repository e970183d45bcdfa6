/*
 * Checks the values of the text providers against the resource strings aliased as Texts.
 */
using Monetization.Services.TextProviders.PackForms;
using Monetization.Services.TextProviders.ShoppingCart;
using Xunit;
using Texts = Monetization.Resources.Monetization;

namespace Enterprise.Tests
{
    public class TextProviderTests
    {
        [Fact]
        public void Mp3CartTitleCountsThreeProducts()
        {
            ShoppingCartOneWeekTrialTextProvider oneWeekTrial = new ShoppingCartTextProviderFactory().OneWeekTrial;

            // The Mp3 cart title is the regular title with its '2' replaced by '3', and no '2' is
            // left in it.
            Assert.Contains("2", oneWeekTrial.InAppCheckoutTwoProductFeaturesTitle);
            Assert.Equal(oneWeekTrial.InAppCheckoutTwoProductFeaturesTitle.Replace("2", "3"), oneWeekTrial.Mp3InAppCheckoutTwoProductFeaturesTitle);
            Assert.DoesNotContain("2", oneWeekTrial.Mp3InAppCheckoutTwoProductFeaturesTitle);
        }

        [Fact]
        public void PackFormsTakeTheirOwnHeaderButtonAndFeaturesTitle()
        {
            var premium = new PremiumPackFormsTextProvider();
            var infinite = new InfinitePackFormsTextProvider();

            // The premium and infinite forms differ in header, card button text and extra features
            // title, which is empty for the infinite form. They share one non-empty body
            // description.
            Assert.Equal(Texts.FVDInstallDravotoVideoDownloaderPremiumPackFull, premium.PurchaseHeader);
            Assert.Equal(Texts.BuyButtonText, premium.PayWithCardButtonText);
            Assert.Equal(Texts.FVDPremiumPackSuperFeaturesTitleShort, premium.ExtraFeaturesTitle);
            Assert.Equal(Texts.FACInfinitePackPurchaseHeader, infinite.PurchaseHeader);
            Assert.Equal(Texts.PayWithCardButtonText, infinite.PayWithCardButtonText);
            Assert.Equal(string.Empty, infinite.ExtraFeaturesTitle);
            Assert.Equal(premium.PurchaseBodyDescriptionText, infinite.PurchaseBodyDescriptionText);
            Assert.False(string.IsNullOrEmpty(infinite.PurchaseBodyDescriptionText));
        }
    }
}
