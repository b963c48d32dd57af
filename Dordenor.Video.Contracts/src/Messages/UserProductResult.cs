namespace Dordenor.Video.Contracts.Messages
{
    /// <summary>
    /// A product the user holds.
    /// </summary>
    public class UserProductResult
    {
    }
}
