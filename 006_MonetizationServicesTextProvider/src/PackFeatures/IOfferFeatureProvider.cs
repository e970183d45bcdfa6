/*
 * Builds the list of pack features shown for an offer type reached through an offerwall tunnel.
 */
using System.Collections.Generic;
using Monetization.Payments;

namespace Monetization.Services.TextProviders.PackFeatures
{
    public interface IOfferFeatureProvider
    {
        List<PackFeature> Provide(OfferType offerType, OfferwallTunnel offerwallTunnel);
    }
}
