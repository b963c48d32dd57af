namespace Dordenor.Player.Plugins.Abstractions.Data
{
    /// <summary>Where the playing advert is: seconds played (Progress) of its Duration in seconds.</summary>
    public class AdPlaybackInfo
    {
        public double Progress { get; set; }
        public double Duration { get; set; }
        public bool IsPlaying { get; set; }
    }
}
