// Stand-in for ExoPlayer's IMA extension (Com.Google.Android.Exoplayer2.Ext.Ima.ImaAdsLoader) and the
// IMA SDK's ad event API (Com.Google.Ads.Interactivemedia.V3.Api). The ads loader is part of the
// player device: it keeps the player and the ad requests it is given and plays no ad; the ad
// events the IMA SDK would send reach its listener through DispatchAdEvent.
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
    /// The IMA ads loader: it keeps the player it is given and the ad playbacks started and stopped
    /// through it; it plays no ad. DispatchAdEvent hands its listener an ad event, as the IMA SDK
    /// does when an ad server answers.
    /// </summary>
    public sealed class ImaAdsLoader : Java.Lang.Object, IAdsLoader
    {
        readonly IAdEventAdEventListener listener;
        readonly List<AdsMediaSource> started = new List<AdsMediaSource>();

        ImaAdsLoader(IAdEventAdEventListener listener) { this.listener = listener; }

        public IPlayer Player { get; private set; }
        public bool IsReleased { get; private set; }
        public IReadOnlyList<AdsMediaSource> Started => started;

        public void SetPlayer(IPlayer player) => Player = player;

        public void Release()
        {
            IsReleased = true;
            Player = null;
        }

        public void Start(AdsMediaSource adsMediaSource, Upstream.DataSpec adTagDataSpec, Java.Lang.Object adsId, UI.IAdViewProvider adViewProvider, IAdsLoaderEventListener eventListener)
            => started.Add(adsMediaSource);

        public void Stop(AdsMediaSource adsMediaSource, IAdsLoaderEventListener eventListener) => started.Remove(adsMediaSource);

        public void HandlePrepareComplete(AdsMediaSource adsMediaSource, int adGroupIndex, int adIndexInAdGroup) { }

        public void HandlePrepareError(AdsMediaSource adsMediaSource, int adGroupIndex, int adIndexInAdGroup, Java.IO.IOException exception) { }

        /// <summary>Sends an ad event of the given type (about the given ad, or none) to the listener.</summary>
        public void DispatchAdEvent(AdEventAdEventType type, IAd ad = null) => listener?.OnAdEvent(new AdEvent(type, ad));

        sealed class AdEvent : Java.Lang.Object, IAdEvent
        {
            public AdEvent(AdEventAdEventType type, IAd ad) { Type = type; Ad = ad; }
            public AdEventAdEventType Type { get; }
            public IAd Ad { get; }
        }

        public sealed class Builder : Java.Lang.Object
        {
            IAdEventAdEventListener listener;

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
