/*
 * Keeps the current cast session in one field: Started and Resumed set it and hook the message
 * callback, Ended unhooks it and clears the field, and every command does nothing while it is
 * null. Session events and receiver messages go into two subjects that callers only observe. The
 * listener is added only when a cast app id is present, so without one no events arrive.
 */
using System;
using System.Reactive.Linq;
using System.Reactive.Subjects;
using Android.Gms.Cast;
using Android.Gms.Cast.Framework;
using AndroidX.MediaRouter.App;
using VellaTix.Sdk.Abstractions.Data;
using VellaTix.Sdk.Lib.Droid.Infrastructure;
using VellaTix.Sdk.Portable.Models.Chromecast;
using VellaTix.Sdk.Portable.Services;
using Application = Android.App.Application;
using Platform = Xamarin.Essentials.Platform;

namespace VellaTix.Sdk.Lib.Droid.Services.Implementations
{
    /// <summary>
    /// Casting is available when the application names a cast receiver (<see cref="IChromecastApp"/>).
    /// The cast button is the Google Cast framework's; the session it starts is followed here and
    /// handed on to the shared cast service: its events, the receiver's messages on the app's
    /// namespace, and the media loaded and controlled through its remote media client.
    /// </summary>
    public class DroidChromecastService : Java.Lang.Object, IDroidChromecastService, IChromecastSessionService, ISessionManagerListener, CastClass.IMessageReceivedCallback
    {
        /// <summary>
        /// Messages are sent and received only on this namespace; the callback is registered for it
        /// on connect and removed on end.
        /// </summary>
        private const string MessageNamespace = "urn:x-cast:vellatix.player";

        private readonly Subject<CastSessionEventData> sessionUpdated = new Subject<CastSessionEventData>();
        private readonly Subject<ChromecastMessageData> messageReceived = new Subject<ChromecastMessageData>();
        private CastSession session;

        public DroidChromecastService()
        {
            if (IsChromecastFeatureAvailable)
            {
                CastContext.GetSharedInstance(Application.Context).SessionManager.AddSessionManagerListener(this);
            }
        }

        /// <summary>
        /// False when the application does not implement IChromecastApp or its CastAppId is null or
        /// empty.
        /// </summary>
        public bool IsChromecastFeatureAvailable => !string.IsNullOrEmpty((Application.Context as IChromecastApp)?.CastAppId);

        public string DeviceName => session?.CastDevice?.FriendlyName;

        public IObservable<CastSessionEventData> OnSessionUpdated => sessionUpdated.AsObservable();

        public IObservable<ChromecastMessageData> OnCastMessageReceived => messageReceived.AsObservable();

        public MediaRouteButton CreateMediaRouteButton()
        {
            // Needs a current activity from Xamarin.Essentials; the factory then ties the button
            // to the cast framework's route selection.
            var button = new MediaRouteButton(Platform.CurrentActivity);
            CastButtonFactory.SetUpMediaRouteButton(button.Context, button);
            return button;
        }

        public void Load(string contentUrl, CastStreamType streamType, CastMediaType mediaType, string title, string customData, long startPosition, long duration)
        {
            // The enum values are passed as raw numbers, so CastMediaType and CastStreamType must
            // match the cast framework's constants.
            var metadata = new MediaMetadata((int)mediaType);
            metadata.PutString(MediaMetadata.KeyTitle, title);
            // The content type is fixed to DASH. A non-null customData must be valid JSON text,
            // since it is parsed into a JSONObject; duration and start position are in
            // milliseconds.
            var mediaInfo = new MediaInfo.Builder(contentUrl)
                .SetStreamType((int)streamType)
                .SetStreamDuration(duration)
                .SetContentType("application/dash+xml")
                .SetMetadata(metadata)
                .SetCustomData(customData == null ? null : new Org.Json.JSONObject(customData))
                .Build();
            // With no session the media info is built and dropped; otherwise the receiver loads
            // it, starts at startPosition and plays at once.
            session?.RemoteMediaClient.Load(mediaInfo, new MediaLoadOptions.Builder().SetAutoplay(true).SetPlayPosition(startPosition).Build());
        }

        public void SendMessage(string message) => session?.SendMessage(MessageNamespace, message);

        public void Play() => session?.RemoteMediaClient.Play();

        public void Pause() => session?.RemoteMediaClient.Pause();

        public void Seek(long position) => session?.RemoteMediaClient.Seek(position);

        /// <summary>
        /// Called for messages on the registered namespace; each is forwarded unchanged to
        /// OnCastMessageReceived.
        /// </summary>
        public void OnMessageReceived(CastDevice castDevice, string @namespace, string message)
        {
            messageReceived.OnNext(new ChromecastMessageData { Namespace = @namespace, Message = message });
        }

        public void OnSessionStarting(Java.Lang.Object session) => Raise(CastSessionEventType.Starting);

        public void OnSessionStarted(Java.Lang.Object session, string sessionId) => Connect(session, CastSessionEventType.Started);

        public void OnSessionStartFailed(Java.Lang.Object session, int error) => Raise(CastSessionEventType.StartFailed);

        public void OnSessionEnding(Java.Lang.Object session) => Raise(CastSessionEventType.Ending);

        /// <summary>
        /// The callback is removed and the field cleared before Ended is raised, so subscribers
        /// that react to Ended already see DeviceName as null.
        /// </summary>
        public void OnSessionEnded(Java.Lang.Object session, int error)
        {
            this.session?.RemoveMessageReceivedCallbacks(MessageNamespace);
            this.session = null;
            Raise(CastSessionEventType.Ended);
        }

        public void OnSessionResuming(Java.Lang.Object session, string sessionId) => Raise(CastSessionEventType.Resuming);

        public void OnSessionResumed(Java.Lang.Object session, bool wasSuspended) => Connect(session, CastSessionEventType.Resumed);

        public void OnSessionResumeFailed(Java.Lang.Object session, int error) => Raise(CastSessionEventType.ResumeFailed);

        public void OnSessionSuspended(Java.Lang.Object session, int reason) => Raise(CastSessionEventType.Suspended);

        /// <summary>
        /// Both Started and Resumed come here: the session is stored and hooked before the event is
        /// raised, so subscribers see a live session and its DeviceName. The listener receives Java
        /// objects, hence the cast to CastSession.
        /// </summary>
        private void Connect(Java.Lang.Object session, CastSessionEventType eventType)
        {
            this.session = (CastSession)session;
            this.session.SetMessageReceivedCallbacks(MessageNamespace, this);
            Raise(eventType);
        }

        /// <summary>
        /// Events carry only their type; the error codes, reasons and session ids from the
        /// callbacks are not passed on.
        /// </summary>
        private void Raise(CastSessionEventType eventType) => sessionUpdated.OnNext(new CastSessionEventData { CastSessionEventType = eventType });
    }
}
