namespace Monetization.Payments
{
    /// <summary>
    /// The offerwall the user came through.
    /// </summary>
    public enum OfferwallTunnel
    {
        SimpleDownloader,
        YtmpJamService,
        Mp3Converter,
        PremiumPack
    }
}
