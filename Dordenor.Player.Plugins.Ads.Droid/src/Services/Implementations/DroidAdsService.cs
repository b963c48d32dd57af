/*
 * Connects an IMA ads loader to ExoPlayer playback and republishes the loader's ad events as
 * AdvertEventData on an observable. SetupMediaSourceFactory builds the loader lazily, registers
 * this object as its event listener, and wires it into the caller's media source factory.
 * SetPlayer stores the player and hands it to the loader if one exists; a loader built later picks
 * up the stored player, so the two calls work in either order. OnAdEvent translates each known IMA
 * event and pushes it to subscribers, adding position and duration from the stored player on
 * progress events.
 */
using Android.Content;
using Com.Google.Ads.Interactivemedia.V3.Api;
using Com.Google.Android.Exoplayer2;
using Com.Google.Android.Exoplayer2.Ext.Ima;
using Com.Google.Android.Exoplayer2.Source;
using Com.Google.Android.Exoplayer2.Source.Ads;
using Com.Google.Android.Exoplayer2.UI;
using Dordenor.Player.Plugins.Abstractions.Data;
using Dordenor.Player.Plugins.Abstractions.Services;
using System;
using System.Collections.Generic;
using System.Reactive.Subjects;
using Xamarin.Essentials;

namespace Dordenor.Player.Plugins.Ads.Droid.Services.Implementations
{
    /// <summary>
    /// Deriving from Java.Lang.Object lets the instance be passed to the Java loader builder as its
    /// ad event listener.
    /// </summary>
    public class DroidAdsService : Java.Lang.Object, IDroidAdsService, Com.Google.Ads.Interactivemedia.V3.Api.IAdEventAdEventListener
    {
        /// <summary>
        /// Null until the first SetupMediaSourceFactory call, and null again after Release or
        /// Dispose.
        /// </summary>
        protected IAdsLoader adsLoader;
        protected Subject<AdvertEventData> onAdvertEvent;
        protected bool disposed;
        protected SimpleExoPlayer simpleExoPlayer;
        /// <summary>
        /// IMA event types missing from this map are silently dropped by OnAdEvent.
        /// </summary>
        protected readonly Dictionary<AdEventAdEventType, AdvertEventType> adEventsMap;

        public DroidAdsService()
        {
            onAdvertEvent = new Subject<AdvertEventData>();
            adEventsMap = new Dictionary<AdEventAdEventType, AdvertEventType>
            {
                { AdEventAdEventType.Loaded, AdvertEventType.Loaded },
                { AdEventAdEventType.ContentPauseRequested, AdvertEventType.ContentPauseRequested },
                { AdEventAdEventType.Started, AdvertEventType.Started },
                { AdEventAdEventType.AdProgress, AdvertEventType.AdProgress },
                { AdEventAdEventType.Paused, AdvertEventType.Paused },
                { AdEventAdEventType.Resumed, AdvertEventType.Resumed },
                { AdEventAdEventType.Completed, AdvertEventType.Completed },
                { AdEventAdEventType.ContentResumeRequested, AdvertEventType.ContentResumeRequested },
                { AdEventAdEventType.AllAdsCompleted, AdvertEventType.AllAdsCompleted },
                { AdEventAdEventType.AdBuffering, AdvertEventType.AdBuffering },
                { AdEventAdEventType.Skipped, AdvertEventType.Skipped },
                { AdEventAdEventType.Tapped, AdvertEventType.Tapped }
            };
        }

        /// <summary>
        /// Used when the runtime wraps an existing Java object; it repeats the default
        /// constructor's setup so such a wrapper also has a subject and a map.
        /// </summary>
        protected DroidAdsService(IntPtr handle, Android.Runtime.JniHandleOwnership transfer)
            : base(handle, transfer)
        {
            onAdvertEvent = new Subject<AdvertEventData>();
            adEventsMap = new Dictionary<AdEventAdEventType, AdvertEventType>
            {
                { AdEventAdEventType.Loaded, AdvertEventType.Loaded },
                { AdEventAdEventType.ContentPauseRequested, AdvertEventType.ContentPauseRequested },
                { AdEventAdEventType.Started, AdvertEventType.Started },
                { AdEventAdEventType.AdProgress, AdvertEventType.AdProgress },
                { AdEventAdEventType.Paused, AdvertEventType.Paused },
                { AdEventAdEventType.Resumed, AdvertEventType.Resumed },
                { AdEventAdEventType.Completed, AdvertEventType.Completed },
                { AdEventAdEventType.ContentResumeRequested, AdvertEventType.ContentResumeRequested },
                { AdEventAdEventType.AllAdsCompleted, AdvertEventType.AllAdsCompleted },
                { AdEventAdEventType.AdBuffering, AdvertEventType.AdBuffering },
                { AdEventAdEventType.Skipped, AdvertEventType.Skipped },
                { AdEventAdEventType.Tapped, AdvertEventType.Tapped }
            };
        }

        public IObservable<AdvertEventData> OnAdvertEvent => onAdvertEvent;

        /// <summary>
        /// The factory must be a DefaultMediaSourceFactory or an ArgumentException is thrown; the
        /// returned object is whatever SetAdsLoaderProvider returns.
        /// </summary>
        public virtual object SetupMediaSourceFactory(object mediaSourceFactory, object uiPlayerView = null)
        {
            if (!(mediaSourceFactory is DefaultMediaSourceFactory defaultMediaSourceFactory))
            {
                throw new ArgumentException("Invalid argument types passed to DroidAdsService.SetupMediaSourceFactory(...).");
            }

            var context = Platform.AppContext;

            // One loader is built and reused by later calls until Release clears it.
            if (adsLoader == null)
            {
                var adsLoaderBuilder = new ImaAdsLoader.Builder(context)
                    .SetAdEventListener(this);

                adsLoader = adsLoaderBuilder.Build();
                // A player passed to SetPlayer before any loader existed is attached here.
                if (simpleExoPlayer != null)
                {
                    adsLoader.SetPlayer(simpleExoPlayer);
                }
            }

            // A null or non-PlayerView argument becomes a null view, which the provider then
            // reports as its ad view group.
            defaultMediaSourceFactory.SetAdViewProvider(new AdViewProvider(uiPlayerView as PlayerView));

            // The provider returns this same loader for every ads configuration.
            return defaultMediaSourceFactory.SetAdsLoaderProvider(new AdsLoaderProvider(adsLoader));
        }

        /// <summary>
        /// Without a player the fields are left unset; otherwise values are in seconds, e.g. a
        /// position of 12500 ms gives Progress 12.5.
        /// </summary>
        public virtual AdPlaybackInfo GetAdPlaybackInfo()
        {
            var info = new AdPlaybackInfo();

            if (simpleExoPlayer != null)
            {
                info.Progress = ConvertToSeconds(simpleExoPlayer.CurrentPosition);
                info.Duration = ConvertToSeconds(simpleExoPlayer.Duration);
                info.IsPlaying = simpleExoPlayer.IsPlayingAd;
            }

            return info;
        }

        /// <summary>
        /// The stored player is kept, so the next SetupMediaSourceFactory builds a fresh loader and
        /// attaches that player to it.
        /// </summary>
        public virtual void Release()
        {
            if (adsLoader != null)
            {
                adsLoader.Release();
                adsLoader = null;
            }
        }

        public void SkipAd()
        {
        }

        public void SetPlayer(object player)
        {
            // A null player detaches any loader from its player and clears the stored reference.
            if (player == null)
            {
                adsLoader?.SetPlayer(null);
                simpleExoPlayer = null;

                return;
            }

            if (!(player is SimpleExoPlayer exoPlayer))
            {
                throw new ArgumentException("Invalid argument passed to DroidAdsService.SetPlayer(SimpleExoPlayer player).");
            }

            // If no loader has been built yet, only the field is stored and the loader
            // receives this player when it is built.
            adsLoader?.SetPlayer(exoPlayer);
            simpleExoPlayer = exoPlayer;
        }

        /// <summary>
        /// Called by the loader for each IMA event; when the event has no ad, the ad fields come
        /// out null, and only AdProgress events carry a playback snapshot taken at that moment.
        /// </summary>
        public virtual void OnAdEvent(IAdEvent adEvent)
        {
            if (adEventsMap.TryGetValue(adEvent.Type, out var dordenorAdType))
            {
                var eventData = new AdvertEventData
                {
                    AdPosition = adEvent.Ad?.AdPodInfo?.AdPosition,
                    Description = adEvent.Ad?.Description,
                    EventType = dordenorAdType,
                    PodIndex = adEvent.Ad?.AdPodInfo?.PodIndex,
                    Title = adEvent.Ad?.Title,
                    TotalAds = adEvent.Ad?.AdPodInfo?.TotalAds,
                    AdPlaybackInfo = adEvent.Type == AdEventAdEventType.AdProgress ? GetAdPlaybackInfo() : null
                };

                onAdvertEvent.OnNext(eventData);
            }
        }

        /// <summary>
        /// The disposed flag makes repeat calls skip cleanup, but base.Dispose still runs each
        /// time; managed cleanup happens only when disposing is true.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (!disposed)
            {
                if (disposing)
                {
                    onAdvertEvent?.Dispose();
                    onAdvertEvent = null;
                    adsLoader?.Dispose();
                    adsLoader = null;
                }

                disposed = true;
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Turns player milliseconds into seconds, e.g. 90000 gives 90.0; a time equal to
        /// C.TimeUnset yields 0 instead.
        /// </summary>
        private static double ConvertToSeconds(long time)
        {
            if (time == C.TimeUnset)
            {
                return 0;
            }

            return time / 1000.0;
        }

        /// <summary>
        /// Wraps a single loader and returns it for whatever AdsConfiguration is asked for.
        /// </summary>
        private class AdsLoaderProvider : Java.Lang.Object, DefaultMediaSourceFactory.IAdsLoaderProvider
        {
            private readonly IAdsLoader adsLoader;

            public AdsLoaderProvider(IAdsLoader adsLoader)
            {
                this.adsLoader = adsLoader;
            }

            public IAdsLoader GetAdsLoader(MediaItem.AdsConfiguration adsConfiguration)
            {
                return adsLoader;
            }
        }

        /// <summary>
        /// Exposes the given PlayerView, possibly null, as the view group ads are drawn into.
        /// </summary>
        private class AdViewProvider : Java.Lang.Object, IAdViewProvider
        {
            private readonly PlayerView playerView;

            public AdViewProvider(PlayerView playerView)
            {
                this.playerView = playerView;
            }

            public Android.Views.ViewGroup AdViewGroup => playerView;
        }
    }
}
