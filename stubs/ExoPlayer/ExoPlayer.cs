// Stand-in for ExoPlayer's core types (com.google.android.exoplayer2 and its sub-packages) that the
// ExoPlayer bindings and the ads part (Dordenor.Player.Plugins.Ads.Droid) name and the repository lacks. Most are only named in
// signatures. The player is a device: SimpleExoPlayer records what it is asked to play and draws
// nothing; its position advances with the clock while it plays.
using System;
using System.Collections.Generic;
using Android.Content;
using Android.Runtime;

namespace Com.Google.Android.Exoplayer2
{
    public interface IBundleable : IJavaObject { }

    public interface IBundleableCreator : IJavaObject { }

    public interface IPlayer : IJavaObject { }

    public interface IPlayerEventListener : IJavaObject { }

    public interface IExoPlayerAudioOffloadListener : IJavaObject { }

    public sealed class C : Java.Lang.Object
    {
        /// <summary>An unset or unknown time or duration.</summary>
        public const long TimeUnset = long.MinValue + 1;
    }

    /// <summary>A media item: what to play, and its ads configuration when it has ads.</summary>
    public sealed class MediaItem : Java.Lang.Object, IBundleable
    {
        MediaItem(string uri, AdsConfiguration ads) { Uri = uri; Ads = ads; }

        public string Uri { get; }
        public AdsConfiguration Ads { get; }

        public static MediaItem FromUri(string uri) => new MediaItem(uri, null);

        public override string ToString() => Ads == null ? Uri : Uri + " (ads " + Ads.AdTagUri + ")";

        public sealed class AdsConfiguration : Java.Lang.Object
        {
            public string AdTagUri { get; }
        }

        public sealed class LiveConfiguration : Java.Lang.Object { }
    }

    /// <summary>
    /// The player: it keeps the items it is asked to play and whether it plays; its position moves
    /// with the clock while playing. Nothing is decoded or drawn.
    /// </summary>
    public class SimpleExoPlayer : Java.Lang.Object, IPlayer
    {
        readonly List<MediaItem> items = new List<MediaItem>();
        long positionAtStart;
        long startedAt = -1;

        public SimpleExoPlayer(Context context) { }

        public MediaItem CurrentMediaItem => items.Count > 0 ? items[0] : null;
        public bool IsPrepared { get; private set; }
        public bool PlayWhenReady => startedAt >= 0;
        public virtual bool IsPlayingAd { get; set; }

        /// <summary>The item's length in ms once the host or a test tells it (C.TimeUnset until then).</summary>
        public virtual long Duration { get; set; } = C.TimeUnset;

        public virtual long CurrentPosition => startedAt < 0 ? positionAtStart : positionAtStart + (Environment.TickCount64 - startedAt);

        public void SetMediaItem(MediaItem mediaItem)
        {
            items.Clear();
            items.Add(mediaItem);
            positionAtStart = 0;
            Console.WriteLine("[player] media item: " + mediaItem);
        }

        public void Prepare() => IsPrepared = true;

        public void Play()
        {
            if (startedAt < 0)
                startedAt = Environment.TickCount64;
        }

        public void Pause()
        {
            positionAtStart = CurrentPosition;
            startedAt = -1;
        }

        public void SeekTo(long positionMs)
        {
            var playing = startedAt >= 0;
            positionAtStart = positionMs;
            startedAt = playing ? Environment.TickCount64 : -1;
        }

        public void Stop() => Pause();

        /// <summary>The audio and text tracks (languages) and video heights the stream offers; the stand-in device reports these for every stream.</summary>
        public IList<string> AudioLanguages { get; } = new List<string> { "en", "pt" };
        public IList<string> TextLanguages { get; } = new List<string> { "en", "pt" };
        public IList<int> VideoHeights { get; } = new List<int> { 1080, 720, 480 };

        /// <summary>The chosen track of each kind (-1: none or automatic) and the volume.</summary>
        public int SelectedAudio { get; private set; }
        public int SelectedText { get; private set; } = -1;
        public int SelectedVideo { get; private set; } = -1;
        public float Volume { get; set; } = 1f;

        public void SelectAudio(int index) { SelectedAudio = index; Console.WriteLine("[player] audio track: " + AudioLanguages[index]); }
        public void SelectText(int index) { SelectedText = index; Console.WriteLine("[player] text track: " + (index < 0 ? "off" : TextLanguages[index])); }
        public void SelectVideo(int index) { SelectedVideo = index; Console.WriteLine("[player] video: " + (index < 0 ? "auto" : VideoHeights[index] + "p")); }

        public void Release()
        {
            Pause();
            items.Clear();
            IsPrepared = false;
        }
    }

    /// <summary>A timeline of periods and windows (the binding's TimelineInvoker asks the Java one).</summary>
    public abstract class Timeline : Java.Lang.Object, IBundleable
    {
        protected Timeline() { }
        protected Timeline(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

        public abstract int PeriodCount { get; }
        public abstract int WindowCount { get; }
        public abstract int GetIndexOfPeriod(Java.Lang.Object uid);
        public abstract Period GetPeriod(int periodIndex, Period period, bool setIds);
        public abstract Java.Lang.Object GetUidOfPeriod(int periodIndex);
        public abstract Window GetWindow(int windowIndex, Window window, long defaultPositionProjectionUs);

        public sealed class Period : Java.Lang.Object, IBundleable { }

        public sealed class Window : Java.Lang.Object, IBundleable { }
    }

    public sealed class DeviceInfo : Java.Lang.Object, IBundleable { }
    public sealed class Format : Java.Lang.Object, IBundleable { }
    public sealed class FormatHolder : Java.Lang.Object { }
    public sealed class PlaybackParameters : Java.Lang.Object, IBundleable { }
    public sealed class SeekParameters : Java.Lang.Object { }
    public sealed class RendererConfiguration : Java.Lang.Object { }

    public sealed class PlayerMessage : Java.Lang.Object
    {
        public interface ITarget : IJavaObject { }
    }
}

namespace Com.Google.Android.Exoplayer2.Analytics
{
    public interface IAnalyticsListener : IJavaObject { }
}

namespace Com.Google.Android.Exoplayer2.Audio
{
    public sealed class AudioAttributes : Java.Lang.Object, IBundleable { }
    public sealed class AuxEffectInfo : Java.Lang.Object { }
    public sealed class AudioProcessorAudioFormat : Java.Lang.Object { }
    public interface IAudioRendererEventListener : IJavaObject { }
}

namespace Com.Google.Android.Exoplayer2.Decoder
{
    public interface ICryptoConfig : IJavaObject { }
    public sealed class CryptoInfo : Java.Lang.Object { }
    public class DecoderInputBuffer : Java.Lang.Object { }
    public sealed class DecoderCounters : Java.Lang.Object { }
}

namespace Com.Google.Android.Exoplayer2.Drm
{
    public class DrmSessionDrmSessionException : Java.IO.IOException { }
    public class DrmSessionEventListenerEventDispatcher : Java.Lang.Object { }
    public interface IDrmSessionEventListener : IJavaObject { }
}

namespace Com.Google.Android.Exoplayer2.Extractor
{
    public interface IExtractorsFactory : IJavaObject { }
}

namespace Com.Google.Android.Exoplayer2.Mediacodec
{
    public sealed class MediaCodecAdapterConfiguration : Java.Lang.Object { }
    public sealed class MediaCodecInfo : Java.Lang.Object { }
}

namespace Com.Google.Android.Exoplayer2.Metadata
{
    public sealed class Metadata : Java.Lang.Object { }
}

namespace Com.Google.Android.Exoplayer2.Offline
{
    public sealed class StreamKey : Java.Lang.Object { }
}

namespace Com.Google.Android.Exoplayer2.Source
{
    public sealed class TrackGroup : Java.Lang.Object, IBundleable { }
    public sealed class TrackGroupArray : Java.Lang.Object, IBundleable { }
    public class MediaSourceMediaPeriodId : Java.Lang.Object { }

    /// <summary>Listener of media source events (the binding part holds its invoker).</summary>
    public interface IMediaSourceEventListener : IJavaObject { }
}

namespace Com.Google.Android.Exoplayer2.Source.Ads
{
    public sealed class AdsMediaSource : Java.Lang.Object { }
    public interface IAdsLoaderEventListener : IJavaObject { }
}

namespace Com.Google.Android.Exoplayer2.Source.Chunk
{
    public abstract class MediaChunk : Java.Lang.Object { }
}

namespace Com.Google.Android.Exoplayer2.Text
{
    public sealed class Cue : Java.Lang.Object, IBundleable { }
}

namespace Com.Google.Android.Exoplayer2.Trackselection
{
    public abstract class TrackSelector : Java.Lang.Object { }
    public sealed class ExoTrackSelectionDefinition : Java.Lang.Object { }
}

namespace Com.Google.Android.Exoplayer2.UI
{
    /// <summary>The player's view: a frame on the stand-in screen that shows nothing.</summary>
    public class PlayerView : global::Android.Widget.FrameLayout
    {
        public PlayerView(Context context) : base(context) { }
        public IPlayer Player { get; set; }
    }
}

namespace Com.Google.Android.Exoplayer2.Upstream
{
    public sealed class Allocation : Java.Lang.Object { }
    public sealed class DataSpec : Java.Lang.Object { }
    public interface IDataSourceFactory : IJavaObject { }
    public interface IHttpDataSourceFactory : IDataSourceFactory { }
    public interface ITransferListener : IJavaObject { }
    public sealed class LoadErrorHandlingPolicyLoadErrorInfo : Java.Lang.Object { }
    public sealed class LoadErrorHandlingPolicyFallbackOptions : Java.Lang.Object { }
    public sealed class LoadErrorHandlingPolicyFallbackSelection : Java.Lang.Object { }
}

namespace Com.Google.Android.Exoplayer2.Upstream.Cache
{
    public class CacheSpan : Java.Lang.Object { }
    public class ContentMetadataMutations : Java.Lang.Object { }
}

namespace Com.Google.Android.Exoplayer2.Util
{
    public sealed class PriorityTaskManager : Java.Lang.Object { }
}

namespace Com.Google.Android.Exoplayer2.Video
{
    public sealed class VideoSize : Java.Lang.Object, IBundleable { }
    public interface IVideoRendererEventListener : IJavaObject { }
}
