namespace Dordenor.Video.Contracts.Messages
{
    /// <summary>
    /// Names the content whose user rating is asked.
    /// </summary>
    public class ContentUserRatingArgs
    {
    }
}
