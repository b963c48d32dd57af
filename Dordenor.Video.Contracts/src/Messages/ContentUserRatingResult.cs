using Dordenor.Common;

namespace Dordenor.Video.Contracts.Messages
{
    /// <summary>
    /// The user's rating of a content.
    /// </summary>
    public class ContentUserRatingResult : ServiceResponse
    {
    }
}
