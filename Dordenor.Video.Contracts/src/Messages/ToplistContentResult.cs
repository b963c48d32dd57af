namespace Dordenor.Video.Contracts.Messages
{
    /// <summary>
    /// One content of a toplist.
    /// </summary>
    public class ToplistContentResult
    {
    }
}
