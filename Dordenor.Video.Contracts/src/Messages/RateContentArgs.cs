namespace Dordenor.Video.Contracts.Messages
{
    /// <summary>
    /// Arguments for rating a content; the rating has the scale of GetUserContentRatingResult.UserRating.
    /// </summary>
    public class RateContentArgs : ContentUserRatingArgs, IUserArgs
    {
        public string Token { get; set; }
        public double Rating { get; set; }
    }
}
