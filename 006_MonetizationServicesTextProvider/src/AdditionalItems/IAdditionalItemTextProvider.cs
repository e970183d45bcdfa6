namespace Monetization.Services.TextProviders.AdditionalItems
{
    /// <summary>
    /// Title and description of an add-on line in the shopping cart.
    /// </summary>
    public interface IAdditionalItemTextProvider
    {
        string Title { get; }
        string Description { get; }
    }
}
