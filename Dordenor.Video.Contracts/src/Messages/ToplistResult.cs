namespace Dordenor.Video.Contracts.Messages
{
    /// <summary>
    /// A toplist.
    /// </summary>
    public class ToplistResult
    {
    }
}
