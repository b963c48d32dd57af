using Dordenor.Video.Contracts.Messages;

namespace Dordenor.Video.Contracts.Messages
{
    /// <summary>
    /// Arguments for setting user rating
    /// </summary>
    public class GetUserContentRatingArgs : ContentUserRatingArgs, IUserArgs
    {
        /// <summary>
        /// Unique generated identifier that identifies user, aquired by authetication request. Mandatory if authentication is required for this request
        /// </summary>
        public string Token { get; set; }
    }
}
