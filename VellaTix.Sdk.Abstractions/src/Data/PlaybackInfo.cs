namespace VellaTix.Sdk.Abstractions.Data
{
    /// <summary>
    /// What is being played and where, handed to a cast session.
    /// </summary>
    public class PlaybackInfo
    {
        public string Codename { get; set; }
        public string ChannelCodename { get; set; }
        public string SeriesCodename { get; set; }
        public VideoType VideoType { get; set; }
        public System.TimeSpan Duration { get; set; }
        public double Progress { get; set; }
        public bool IsInTimeShiftMode { get; set; }
        public System.TimeSpan TimeShiftOffset { get; set; }
    }
}
