namespace Dordenor.Player.Plugins.Abstractions.Data
{
    /// <summary>
    /// What happened to an advert. The first names are the ad player's own events (the Android DroidAdsService
    /// maps IMA's events one to one); the last four are the names the player model (PlayerModelUpdater)
    /// switches on, as aliases: AdData = Loaded (title, position and count known), Start = Started,
    /// Progress = AdProgress, End = ContentResumeRequested (the ad break is over and the content resumes,
    /// so the ad overlay hides once per break, not between the ads of one break).
    /// </summary>
    public enum AdvertEventType
    {
        Loaded,
        ContentPauseRequested,
        Started,
        AdProgress,
        Paused,
        Resumed,
        Completed,
        ContentResumeRequested,
        AllAdsCompleted,
        AdBuffering,
        Skipped,
        Tapped,

        AdData = Loaded,
        Start = Started,
        Progress = AdProgress,
        End = ContentResumeRequested,
    }
}
