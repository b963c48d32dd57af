namespace Dordenor.Player.Plugins.Abstractions.Data
{
    /// <summary>
    /// One advert event: its type, the ad's texts, its position in the break and the break's ad count
    /// (1-based; null when the ad player does not know them), and the playback position when known.
    /// </summary>
    public class AdvertEventData
    {
        public AdvertEventType EventType { get; set; }
        public string Title { get; set; }
        public string Description { get; set; }
        public int? AdPosition { get; set; }
        public int? PodIndex { get; set; }
        public int? TotalAds { get; set; }
        public AdPlaybackInfo AdPlaybackInfo { get; set; }
    }
}
