namespace Dordenor.Video.Contracts.Messages
{
    /// <summary>
    /// How the content can be bought (see CheckContentRightsResponse).
    /// </summary>
    public class PurchaseOptionResult
    {
    }
}
