namespace Dordenor.Video.Contracts.Messages
{
    public class GetContentRatingArgs : ContentUserRatingArgs
    {
        /// <summary>
        /// Specifies whether the aggregated rating (i.e. average value of all movies owned by film user) or the related rating histogram should be returned.
        /// </summary>
        public GetContentRatingFlags Flags { get; set; }
    }
}
