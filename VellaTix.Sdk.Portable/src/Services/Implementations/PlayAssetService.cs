/*
 * Starts playback of an asset by id. It loads the asset from the live data store, logs a play
 * click, and hands the asset to one of three player services chosen by type and time. VOD assets
 * go to the VOD player; other assets go to the live player while their time window is current and
 * to the catchup player otherwise. The three players are picked once, at construction, from an
 * Autofac keyed index.
 */
using Autofac.Features.Indexed;
using VellaTix.Sdk.Abstractions.Data;
using VellaTix.Sdk.Abstractions.Infrastructure;
using VellaTix.Sdk.Abstractions.Services;
using VellaTix.Sdk.Portable.RealmDb;
using VellaTix.Sdk.Portable.Utils;
using System.Threading.Tasks;

namespace VellaTix.Sdk.Portable.Services.Implementations
{
    public class PlayAssetService : IPlayAssetService
    {
        protected readonly IAnalyticsService analyticsService;
        protected readonly IAssetPlayerService livePlayerService;
        protected readonly IAssetPlayerService catchupPlayerService;
        protected readonly IAssetPlayerService vodPlayerService;
        private readonly IServerTime serverTime;
        private readonly ILiveDataDb liveDataDb;

        public PlayAssetService(IAnalyticsService analyticsService,
                                IIndex<VideoType, IAssetPlayerService> assetPlayerServices,
                                IServerTime serverTime,
                                ILiveDataDb liveDataDb)
        {
            this.analyticsService = analyticsService;
            this.serverTime = serverTime;
            this.liveDataDb = liveDataDb;

            // TryGetValue leaves the field null when no player is registered under that key. The
            // matching Play method then does nothing and raises no error.
            assetPlayerServices.TryGetValue(VideoType.Catchup, out catchupPlayerService);
            assetPlayerServices.TryGetValue(VideoType.Live, out livePlayerService);
            assetPlayerServices.TryGetValue(VideoType.Vod, out vodPlayerService);
        }

        public virtual async Task PlayAssetAsync(string assetId, VideoType? videoType = null)
        {
            // The found pair is disposed when the using block ends, which is after the chosen
            // player call has completed.
            using (var itemPair = liveDataDb.Find<Abstractions.LiveData.AssetLiveData>(assetId))
            {
                var asset = itemPair.Item;
                if (asset is null)
                {
                    // An unknown id returns quietly, before the analytics event, so only plays of
                    // stored assets are counted.
                    return;
                }

                analyticsService.SendEvent("Button", "Click", "Play");

                if (asset.AssetType == Abstractions.Data.AssetType.Vod)
                {
                    await PlayVodAssetAsync(asset, videoType)
                        .ConfigureAwait(false);
                }
                else
                {
                    // Non-VOD assets are judged by their Start and Stop against server time, not
                    // device time. Outside that window they play as catchup.
                    var isLive = EpgUtil.CheckIfAssetIsCurrent(serverTime.Now, asset.Start, asset.Stop);
                    if (isLive)
                    {
                        await PlayLiveAssetAsync(asset)
                            .ConfigureAwait(false);
                    }
                    else
                    {
                        await PlayCatchupAssetAsync(asset)
                            .ConfigureAwait(false);
                    }
                }
            }
        }

        private async Task PlayCatchupAssetAsync(Abstractions.LiveData.AssetLiveData asset)
        {
            if (catchupPlayerService is not null)
            {
                await catchupPlayerService.PlayAssetAsync(asset.Id, asset.Codename, null)
                    .ConfigureAwait(false);
            }
        }

        private async Task PlayLiveAssetAsync(Abstractions.LiveData.AssetLiveData asset)
        {
            if (livePlayerService is not null)
            {
                // Live playback prefers the channel's codename and falls back to the asset's own
                // codename when the asset has no channel data.
                await livePlayerService.PlayAssetAsync(asset.Id, asset.ChannelLiveData?.Codename ?? asset.Codename, null)
                    .ConfigureAwait(false);
            }
        }

        private async Task PlayVodAssetAsync(Abstractions.LiveData.AssetLiveData asset, VideoType? videoType = null)
        {
            if (vodPlayerService is not null)
            {
                // Only VOD playback forwards the caller's videoType; live and catchup always pass
                // null.
                await vodPlayerService.PlayAssetAsync(asset.Id, asset.Codename, videoType)
                    .ConfigureAwait(false);
            }
        }
    }
}
