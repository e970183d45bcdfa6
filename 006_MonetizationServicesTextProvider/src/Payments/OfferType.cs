namespace Monetization.Payments
{
    /// <summary>
    /// The offers a feature list is made for.
    /// </summary>
    public enum OfferType
    {
        Trial,
        TrialPack,
        Subscription,
        SubscriptionPack,
        Lifetime,
        LifetimePack
    }
}
