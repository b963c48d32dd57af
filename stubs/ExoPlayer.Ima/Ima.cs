// Stand-in for ExoPlayer's IMA extension (Com.Google.Android.Exoplayer2.Ext.Ima.ImaAdsLoader) and the
// IMA SDK's ad event API (Com.Google.Ads.Interactivemedia.V3.Api). The ads loader is part of the
// player device: no ad server answers here, so it plays no ad and sends no ad event.
using System;
using System.Collections.Generic;
using Android.Content;
using Android.Runtime;
using Com.Google.Ads.Interactivemedia.V3.Api;
using Com.Google.Android.Exoplayer2.Source.Ads;

namespace Com.Google.Ads.Interactivemedia.V3.Api
{
    /// <summary>The kinds of ad event (AdEvent.AdEventType).</summary>
    public sealed class AdEventAdEventType : Java.Lang.Object
    {
        AdEventAdEventType(string name) { Name = name; }

        public string Name { get; }

        public static AdEventAdEventType AdBuffering { get; } = new AdEventAdEventType("AD_BUFFERING");
        public static AdEventAdEventType AdProgress { get; } = new AdEventAdEventType("AD_PROGRESS");
        public static AdEventAdEventType AllAdsCompleted { get; } = new AdEventAdEventType("ALL_ADS_COMPLETED");
        public static AdEventAdEventType Completed { get; } = new AdEventAdEventType("COMPLETED");
        public static AdEventAdEventType ContentPauseRequested { get; } = new AdEventAdEventType("CONTENT_PAUSE_REQUESTED");
        public static AdEventAdEventType ContentResumeRequested { get; } = new AdEventAdEventType("CONTENT_RESUME_REQUESTED");
        public static AdEventAdEventType Loaded { get; } = new AdEventAdEventType("LOADED");
        public static AdEventAdEventType Paused { get; } = new AdEventAdEventType("PAUSED");
        public static AdEventAdEventType Resumed { get; } = new AdEventAdEventType("RESUMED");
        public static AdEventAdEventType Skipped { get; } = new AdEventAdEventType("SKIPPED");
        public static AdEventAdEventType Started { get; } = new AdEventAdEventType("STARTED");
        public static AdEventAdEventType Tapped { get; } = new AdEventAdEventType("TAPPED");

        public override string ToString() => Name;
    }

    public interface IAdPodInfo : IJavaObject
    {
        int AdPosition { get; }
        int PodIndex { get; }
        int TotalAds { get; }
    }

    public interface IAd : IJavaObject
    {
        IAdPodInfo AdPodInfo { get; }
        string Description { get; }
        string Title { get; }
    }

    public interface IAdEvent : IJavaObject
    {
        AdEventAdEventType Type { get; }
        IAd Ad { get; }
    }

    public interface IAdEventAdEventListener : IJavaObject
    {
        void OnAdEvent(IAdEvent adEvent);
    }
}

namespace Com.Google.Android.Exoplayer2.Ext.Ima
{
    /// <summary>
    /// The IMA ads loader: no ad server answers here, so it plays no ad and sends its listener no ad event.
    /// </summary>
    public sealed class ImaAdsLoader : Java.Lang.Object, IAdsLoader
    {
        readonly IAdEventAdEventListener listener;

        ImaAdsLoader(IAdEventAdEventListener listener) { this.listener = listener; }

        /// <summary>
        /// The player is ignored in this stub, whereas ExoPlayer's ImaAdsLoader keeps it to follow
        /// playback and fit ads into it.
        /// </summary>
        public void SetPlayer(IPlayer player) { }

        public void Release() { }

        /// <summary>
        /// Does nothing in this stub, unlike ExoPlayer's ImaAdsLoader, which requests ads for
        /// adTagDataSpec and reports the ad playback state to eventListener, so the media source
        /// here never learns of any ad group.
        /// </summary>
        public void Start(AdsMediaSource adsMediaSource, Upstream.DataSpec adTagDataSpec, Java.Lang.Object adsId, UI.IAdViewProvider adViewProvider, IAdsLoaderEventListener eventListener) { }

        public void Stop(AdsMediaSource adsMediaSource, IAdsLoaderEventListener eventListener) { }

        public void HandlePrepareComplete(AdsMediaSource adsMediaSource, int adGroupIndex, int adIndexInAdGroup) { }

        public void HandlePrepareError(AdsMediaSource adsMediaSource, int adGroupIndex, int adIndexInAdGroup, Java.IO.IOException exception) { }

        public sealed class Builder : Java.Lang.Object
        {
            IAdEventAdEventListener listener;

            /// <summary>
            /// The context is ignored here, whereas the library's builder keeps it to create the
            /// IMA SDK objects.
            /// </summary>
            public Builder(Context context) { }

            public Builder SetAdEventListener(IAdEventAdEventListener adEventListener)
            {
                listener = adEventListener;
                return this;
            }

            public ImaAdsLoader Build() => new ImaAdsLoader(listener);
        }
    }
}
