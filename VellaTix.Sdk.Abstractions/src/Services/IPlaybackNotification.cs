/*
 * Sets up a playback notification with a nullable title and exposes a settable enabled flag.
 */
#nullable enable

namespace VellaTix.Sdk.Abstractions.Services
{
    public interface IPlaybackNotification
    {
        void SetupPlaybackNotification(string? contentTitle);

        bool IsPlaybackNotificationEnabled { get; set; }
    }
}
