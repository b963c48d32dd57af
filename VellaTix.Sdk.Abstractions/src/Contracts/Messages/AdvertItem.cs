namespace VellaTix.Sdk.Abstractions.Contracts.Messages
{
    /// <summary>
    /// An advert of the adverts call.
    /// </summary>
    public class AdvertItem
    {
    }
}
