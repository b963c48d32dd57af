using Dordenor.Common;

namespace Dordenor.Video.Contracts.Messages
{
    /// <summary>
    /// Arguments for removing the user's rating of a content.
    /// </summary>
    public class UnrateContentArgs : ContentUserRatingArgs, IUserArgs
    {
        public string Token { get; set; }
    }

    /// <summary>
    /// Reply to removing a rating.
    /// </summary>
    public class UnrateContentResult : ServiceResponse
    {
    }
}
