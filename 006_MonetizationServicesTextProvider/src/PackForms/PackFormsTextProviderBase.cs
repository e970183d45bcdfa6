namespace Monetization.Services.TextProviders.PackForms
{
    /// <summary>
    /// The texts of a pack purchase form, set by each pack's provider.
    /// </summary>
    public abstract class PackFormsTextProviderBase
    {
        public string PurchaseHeader { get; protected set; }
        public string PurchaseBodyTopText { get; protected set; }
        public string PurchaseBodyDescriptionText { get; protected set; }
        public string PurchaseBodyAdditionalDescriptionText { get; protected set; }
        public string PayPalButtonText { get; protected set; }
        public string PayWithCardButtonText { get; protected set; }
        public string ExtraFeaturesTitle { get; protected set; }
    }
}
