namespace Dordenor.Video.Contracts.Messages
{
    /// <summary>
    /// Results for setting user rating
    /// </summary>
    public class GetUserContentRatingResult : ContentUserRatingResult
    {
        /// <summary>
        /// Return wether user reted choosen content
        /// </summary>
        public bool HasUserRated { get; set; }

         /// <summary>
        /// Return user rating for choosen content
        /// </summary>
        public double? UserRating { get; set; }
    }
}
