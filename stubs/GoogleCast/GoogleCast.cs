// Stand-in for the Google Cast SDK's Android binding (Android.Gms.Cast, .Framework, .Framework.Media):
// the members DroidChromecastService's cast session calls. The network holds one cast device, a stand-in: the cast
// button's chooser lists it and choosing it starts a session on it. The device is a device: it
// records what it is asked to play (the media it loaded), decodes and shows nothing, and acts as the
// app's receiver does on the app's message namespace: it reports its status (paused, position,
// duration, the title's codename from the load's custom data) and the audio and text tracks of what
// it plays, and switches a track when told to.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json;
using System.Text.Json.Nodes;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Widget;
using AndroidX.MediaRouter.App;

namespace Android.Gms.Cast
{
    /// <summary>A cast device on the network.</summary>
    public class CastDevice : Java.Lang.Object
    {
        public CastDevice(string deviceId, string friendlyName) { DeviceId = deviceId; FriendlyName = friendlyName; }

        public string DeviceId { get; }
        public string FriendlyName { get; }
    }

    /// <summary>The Cast API's class (Java's Cast): its message callback.</summary>
    public sealed class CastClass
    {
        public interface IMessageReceivedCallback : IJavaObject
        {
            void OnMessageReceived(CastDevice castDevice, string @namespace, string message);
        }
    }

    public class MediaMetadata : Java.Lang.Object
    {
        public const string KeyTitle = "com.google.android.gms.cast.metadata.TITLE";

        readonly Dictionary<string, string> strings = new Dictionary<string, string>();

        public MediaMetadata(int mediaType) { MediaType = mediaType; }

        public int MediaType { get; }
        public void PutString(string key, string value) => strings[key] = value;
        public string GetString(string key) => strings.TryGetValue(key, out var value) ? value : null;
    }

    public class MediaInfo : Java.Lang.Object
    {
        MediaInfo() { }

        public string ContentId { get; private set; }
        public int StreamType { get; private set; }
        public string ContentType { get; private set; }
        public MediaMetadata Metadata { get; private set; }
        public Org.Json.JSONObject CustomData { get; private set; }
        public long StreamDuration { get; private set; }

        public override string ToString() => ContentId;

        public class Builder : Java.Lang.Object
        {
            readonly MediaInfo info = new MediaInfo();

            public Builder(string contentId) { info.ContentId = contentId; }

            public Builder SetStreamType(int streamType) { info.StreamType = streamType; return this; }
            public Builder SetContentType(string contentType) { info.ContentType = contentType; return this; }
            public Builder SetMetadata(MediaMetadata metadata) { info.Metadata = metadata; return this; }
            public Builder SetCustomData(Org.Json.JSONObject customData) { info.CustomData = customData; return this; }
            public Builder SetStreamDuration(long duration) { info.StreamDuration = duration; return this; }
            public MediaInfo Build() => info;
        }
    }

    public class MediaLoadOptions : Java.Lang.Object
    {
        MediaLoadOptions() { }

        public bool Autoplay { get; private set; } = true;
        public long PlayPosition { get; private set; }

        public class Builder : Java.Lang.Object
        {
            readonly MediaLoadOptions options = new MediaLoadOptions();

            public Builder SetAutoplay(bool autoplay) { options.Autoplay = autoplay; return this; }
            public Builder SetPlayPosition(long playPosition) { options.PlayPosition = playPosition; return this; }
            public MediaLoadOptions Build() => options;
        }
    }

    /// <summary>What the receiver plays now: the tracks switched on.</summary>
    public class MediaStatus : Java.Lang.Object
    {
        readonly long[] activeTracks;

        internal MediaStatus(long[] activeTrackIds) { activeTracks = activeTrackIds; }

        public long[] GetActiveTrackIds() => activeTracks;
    }
}

namespace Android.Gms.Cast.Framework
{
    using Android.Gms.Cast.Framework.Media;

    /// <summary>A session with a cast device: its messages and its remote media client.</summary>
    public class CastSession : Java.Lang.Object
    {
        readonly Dictionary<string, CastClass.IMessageReceivedCallback> callbacks = new Dictionary<string, CastClass.IMessageReceivedCallback>();
        internal bool connected;

        internal CastSession(CastDevice device)
        {
            CastDevice = device;
            RemoteMediaClient = new RemoteMediaClient(this);
        }

        public CastDevice CastDevice { get; }
        public RemoteMediaClient RemoteMediaClient { get; }

        public void SetMessageReceivedCallbacks(string @namespace, CastClass.IMessageReceivedCallback callbacks) => this.callbacks[@namespace] = callbacks;

        public void RemoveMessageReceivedCallbacks(string @namespace) => callbacks.Remove(@namespace);

        /// <summary>Sends a message to the receiver on the namespace.</summary>
        public void SendMessage(string @namespace, string message)
        {
            if (connected)
                RemoteMediaClient.Receive(@namespace, message);
        }

        /// <summary>The receiver's message on each namespace the app listens to, handed to its callback on the main thread.</summary>
        internal void Reply(string message)
        {
            new Handler(Looper.MainLooper).Post(() =>
            {
                foreach (var callback in callbacks.ToList())
                    if (connected)
                        callback.Value.OnMessageReceived(CastDevice, callback.Key, message);
            });
        }
    }

    public interface ISessionManagerListener : IJavaObject
    {
        void OnSessionStarting(Java.Lang.Object session);
        void OnSessionStarted(Java.Lang.Object session, string sessionId);
        void OnSessionStartFailed(Java.Lang.Object session, int error);
        void OnSessionEnding(Java.Lang.Object session);
        void OnSessionEnded(Java.Lang.Object session, int error);
        void OnSessionResuming(Java.Lang.Object session, string sessionId);
        void OnSessionResumed(Java.Lang.Object session, bool wasSuspended);
        void OnSessionResumeFailed(Java.Lang.Object session, int error);
        void OnSessionSuspended(Java.Lang.Object session, int reason);
    }

    /// <summary>Starts and ends the sessions and tells its listeners.</summary>
    public class SessionManager : Java.Lang.Object
    {
        readonly List<ISessionManagerListener> listeners = new List<ISessionManagerListener>();

        public CastSession CurrentCastSession { get; private set; }

        public void AddSessionManagerListener(ISessionManagerListener listener) => listeners.Add(listener);

        /// <summary>Ends the current session; the receiver stops when stopCasting is true.</summary>
        public void EndCurrentSession(bool stopCasting)
        {
            var session = CurrentCastSession;
            if (session == null)
                return;
            foreach (var listener in listeners.ToList())
                listener.OnSessionEnding(session);
            if (stopCasting)
                session.RemoteMediaClient.Stop();
            session.connected = false;
            CurrentCastSession = null;
            Console.WriteLine("[cast] session ended: " + session.CastDevice.FriendlyName);
            foreach (var listener in listeners.ToList())
                listener.OnSessionEnded(session, 0);
        }

        /// <summary>The route chooser selected the device: a session starts on it.</summary>
        internal void StartSession(CastDevice device)
        {
            EndCurrentSession(false);
            var session = new CastSession(device);
            foreach (var listener in listeners.ToList())
                listener.OnSessionStarting(session);
            session.connected = true;
            CurrentCastSession = session;
            Console.WriteLine("[cast] session started: " + device.FriendlyName);
            foreach (var listener in listeners.ToList())
                listener.OnSessionStarted(session, Guid.NewGuid().ToString("N"));
        }
    }

    /// <summary>The app's cast context: its session manager and the devices on the network.</summary>
    public class CastContext : Java.Lang.Object
    {
        static CastContext s_instance;

        CastContext() { }

        public static CastContext GetSharedInstance(Context context) => s_instance ??= new CastContext();

        public SessionManager SessionManager { get; } = new SessionManager();

        /// <summary>The cast devices the route chooser finds: the one stand-in device.</summary>
        internal IReadOnlyList<CastDevice> Devices { get; } = new[] { new CastDevice("stand-in-tv", "Living Room TV") };
    }

    public static class CastButtonFactory
    {
        /// <summary>
        /// Makes the button the cast button: a tap opens the route chooser, which lists the cast
        /// devices found; choosing one starts a session on it.
        /// </summary>
        public static void SetUpMediaRouteButton(Context context, MediaRouteButton mediaRouteButton)
        {
            var castContext = CastContext.GetSharedInstance(context);
            mediaRouteButton.Clickable = true;
            mediaRouteButton.Click += (s, e) =>
            {
                var chooser = new Dialog(context);
                var list = new LinearLayout(context);
                list.AddView(new TextView(context) { Text = "Cast to" });
                foreach (var device in castContext.Devices)
                {
                    var row = new TextView(context) { Text = device.FriendlyName, Clickable = true };
                    row.Click += (_, __) =>
                    {
                        chooser.Dismiss();
                        castContext.SessionManager.StartSession(device);
                    };
                    list.AddView(row);
                }
                chooser.SetContentView(list);
                chooser.Show();
            };
        }
    }
}

namespace Android.Gms.Cast.Framework.Media
{
    /// <summary>
    /// The media side of a session, and the stand-in receiver behind it: it records the media it
    /// is asked to load, keeps its position with the clock while playing, and answers on the
    /// namespaces the app listens to as the app's receiver does.
    /// </summary>
    public class RemoteMediaClient : Java.Lang.Object
    {
        static readonly string[] Languages = { "en", "pt" };

        readonly CastSession session;
        readonly List<MediaInfo> loaded = new List<MediaInfo>();
        long positionAtStart;
        long startedAt = -1;
        int audio;
        int text = -1;

        readonly System.Threading.Timer ticker;

        /// <summary>While it plays, the receiver reports its status every second.</summary>
        internal RemoteMediaClient(CastSession session)
        {
            this.session = session;
            ticker = new System.Threading.Timer(_ =>
            {
                if (!session.connected)
                    ticker.Dispose();
                else if (IsPlaying)
                    Report("playing");
            }, null, 1000, 1000);
        }

        /// <summary>Every item the device was asked to play, in order.</summary>
        public IReadOnlyList<MediaInfo> Loaded => loaded;
        public MediaInfo MediaInfo => loaded.LastOrDefault();
        public bool IsPlaying => startedAt >= 0;
        public bool IsPaused => MediaInfo != null && startedAt < 0;
        public long ApproximateStreamPosition => startedAt < 0 ? positionAtStart : positionAtStart + (Environment.TickCount64 - startedAt);

        /// <summary>The item's length in ms, as its media info gives it (0 for a live stream).</summary>
        public long StreamDuration => MediaInfo?.StreamDuration ?? 0;

        /// <summary>The receiver's tracks: audio ids 1.., text ids 101..; the switched-on ones.</summary>
        public MediaStatus MediaStatus => MediaInfo == null ? null : new MediaStatus(
            new long[] { audio + 1 }.Concat(text < 0 ? new long[0] : new long[] { text + 101 }).ToArray());

        public void Load(MediaInfo mediaInfo, MediaLoadOptions loadOptions)
        {
            loaded.Add(mediaInfo);
            positionAtStart = loadOptions?.PlayPosition ?? 0;
            startedAt = loadOptions?.Autoplay != false ? Environment.TickCount64 : -1;
            audio = 0;
            text = -1;
            Console.WriteLine("[cast] " + session.CastDevice.FriendlyName + " plays: " + mediaInfo.Metadata?.GetString(MediaMetadata.KeyTitle) + " " + mediaInfo.ContentId);
            Report("loaded", tracks: true);
        }

        public void Play()
        {
            if (startedAt < 0 && MediaInfo != null)
                startedAt = Environment.TickCount64;
            Report("play");
        }

        public void Pause()
        {
            positionAtStart = ApproximateStreamPosition;
            startedAt = -1;
            Report("pause");
        }

        public void Seek(long position)
        {
            var playing = startedAt >= 0;
            positionAtStart = position;
            startedAt = playing ? Environment.TickCount64 : -1;
            Report("seek");
        }

        internal void Stop()
        {
            positionAtStart = 0;
            startedAt = -1;
            Report("ended");
        }

        /// <summary>A message from the app on its namespace: {"command": ..., "args": {...}}.</summary>
        internal void Receive(string @namespace, string message)
        {
            var data = JsonNode.Parse(message);
            var command = (string)data?["command"];
            var index = data?["args"]?["index"]?.GetValue<int>() ?? -1;
            switch (command)
            {
                case "setAudioTrack" when index >= 0 && index < Languages.Length:
                    audio = index;
                    Console.WriteLine("[cast] audio track: " + Languages[index]);
                    Report("audio track changed", tracks: true);
                    break;
                case "setTextTrack" when index < Languages.Length:
                    text = index;
                    Console.WriteLine("[cast] text track: " + (index < 0 ? "off" : Languages[index]));
                    Report("text track changed", tracks: true);
                    break;
                case "reHelloReceiver":
                    Report("response to reHelloReceiver", tracks: true);
                    break;
            }
        }

        /// <summary>The receiver's status (and tracks) on every namespace the app listens to.</summary>
        void Report(string reason, bool tracks = false)
        {
            var custom = MediaInfo?.CustomData == null ? null : JsonNode.Parse(MediaInfo.CustomData.ToString());
            var status = new JsonObject
            {
                ["command"] = "status",
                ["args"] = new JsonObject
                {
                    ["isPaused"] = !IsPlaying,
                    ["isSeeking"] = false,
                    ["currentTime"] = ApproximateStreamPosition / 1000.0,
                    ["duration"] = StreamDuration / 1000.0,
                    ["reasonOfStatusChange"] = reason,
                    ["codename"] = (string)custom?["codename"],
                },
            };
            var replies = new List<string> { status.ToJsonString() };
            if (tracks && MediaInfo != null)
                replies.Add(new JsonObject
                {
                    ["command"] = "tracks",
                    ["args"] = new JsonObject
                    {
                        ["audioTracks"] = Tracks(audio),
                        ["textTracks"] = Tracks(text),
                    },
                }.ToJsonString());
            foreach (var reply in replies)
                session.Reply(reply);
        }

        static JsonArray Tracks(int selected) => new JsonArray(Languages.Select((language, i) => (JsonNode)new JsonObject
        {
            ["index"] = i,
            ["orderPos"] = i,
            ["language"] = language,
            ["label"] = language,
            ["isSelected"] = i == selected,
        }).ToArray());
    }
}
