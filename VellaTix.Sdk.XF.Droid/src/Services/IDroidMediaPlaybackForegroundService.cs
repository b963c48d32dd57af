namespace VellaTix.Sdk.XF.Droid.Services
{
    /// <summary>
    /// Keeps playback alive while the app is not in front (picture-in-picture): a foreground
    /// service started and stopped with it.
    /// </summary>
    public interface IDroidMediaPlaybackForegroundService
    {
        void Start();

        void Stop();
    }
}
