namespace Dordenor.Video.Contracts.Messages
{
    /// <summary>
    /// A product as listed with contents and price lists.
    /// </summary>
    public class ProductResult
    {
    }
}
