namespace Dordenor.Video.Contracts.Messages
{
    public class GetContentRatingResult : ContentUserRatingResult
    {
        /// <summary>
        /// If the value is not null, then it shows the rating for individual rates. 
        /// </summary>
        public RateInfo[] Histogram { get; set; }
    }

    public class RateInfo
    {
        /// <summary>
        /// Amount of movie ratings of particular value
        /// </summary>
        public int Count { get; set; }

        /// <summary>
        /// Value of given rate
        /// </summary>
        public double Rate { get; set; }
    }
}
