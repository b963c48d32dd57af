using System;
using VellaTix.Sdk.Abstractions.Data;
using VellaTix.Sdk.Portable.Models.Chromecast;

namespace VellaTix.Sdk.Portable.Services
{
    /// <summary>
    /// The platform's cast session (the Google Cast framework on Android) as the shared cast service
    /// drives it: the connected device, the receiver's messages on the app's namespace, and the
    /// media loaded and controlled on it. Positions are in milliseconds.
    /// </summary>
    public interface IChromecastSessionService
    {
        bool IsChromecastFeatureAvailable { get; }

        /// <summary>
        /// The connected device's name; null without a session.
        /// </summary>
        string DeviceName { get; }

        IObservable<CastSessionEventData> OnSessionUpdated { get; }

        IObservable<ChromecastMessageData> OnCastMessageReceived { get; }

        void Load(string contentUrl, CastStreamType streamType, CastMediaType mediaType, string title, string customData, long startPosition, long duration);

        void SendMessage(string message);

        void Play();

        void Pause();

        void Seek(long position);
    }
}
