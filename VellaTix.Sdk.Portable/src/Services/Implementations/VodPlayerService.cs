/*
 * Starts playback of an asset through the player initializer. Regular videos play by codename.
 * Previews look up a trailer URL in the local Realm live data, and a Sentry warning is reported
 * instead of playing when no URL is found. PlayAssetAsync stores the asset id and codename in
 * fields that PlayAsync then reads, so the two run as one step.
 */
using VellaTix.Sdk.Abstractions.Data;
using VellaTix.Sdk.Abstractions.LiveData;
using VellaTix.Sdk.Abstractions.Services;
using VellaTix.Sdk.Portable.RealmDb;
using VellaTix.Sdk.Portable.Sentry.Data;
using System;
using System.Threading.Tasks;

namespace VellaTix.Sdk.Portable.Services.Implementations
{
    public class VodPlayerService : IAssetPlayerService
    {
        private readonly IPlayerInitializer playerInitializer;
        private readonly ISentryClient sentryClient;
        private readonly ILiveDataDb liveDataDb;
        private readonly IMediaFormatManager mediaFormatManager;

        private string currentAssetId;
        private string currentAssetCodename;

        public VodPlayerService(IPlayerInitializer playerInitializer, ISentryClient sentryClient,
            ILiveDataDb liveDataDb, IMediaFormatManager mediaFormatManager)
        {
            this.playerInitializer = playerInitializer;
            this.sentryClient = sentryClient;
            this.liveDataDb = liveDataDb;
            this.mediaFormatManager = mediaFormatManager;
        }

        /// <summary>
        /// Overwrites the current asset before playing, so a later call replaces the earlier
        /// asset's id and codename.
        /// </summary>
        public async Task PlayAssetAsync(string id, string codename, VideoType? videoType = null)
        {
            currentAssetId = id;
            currentAssetCodename = codename;

            await PlayAsync(videoType);
        }

        private async Task PlayAsync(VideoType? videoType)
        {
            string mediaFormat = null;
            // A null type is registered with the initializer as Vod; only an explicit Preview
            // selects a media format.
            var type = videoType ?? VideoType.Vod;

            playerInitializer.SetAssetDetails(currentAssetId, type);

            if (videoType == VideoType.Preview)
                mediaFormat = "trailer";

            if (mediaFormat == null)
            {
                await playerInitializer.PlayFromCodenameAsync(currentAssetCodename);
            }
            else
            {
                // The realm stays open until PlayFromUrlAsync completes, because the using block
                // spans the await.
                using (var realm = liveDataDb.GetRealm())
                {
                    var assetLiveData = realm.Find<AssetLiveData>(currentAssetId);
                    var mediaFormatUrl = assetLiveData == null ? null : mediaFormatManager.FindMediaFormatUrl(assetLiveData.Id, mediaFormat);

                    // Covers both a missing AssetLiveData record and an asset with no trailer URL;
                    // playback is not started in either case.
                    if (string.IsNullOrWhiteSpace(mediaFormatUrl))
                    {
                        await sentryClient.CaptureAsync(
                            new SentryEvent(
                                new SentryMessage($"Asset with codename {currentAssetCodename} hasn't go proper media format for role codename {mediaFormat}.")
                                , Abstractions.Infrastructure.ErrorLevel.Warning));
                        return;
                    }

                    await playerInitializer.PlayFromUrlAsync(mediaFormatUrl, currentAssetCodename);
                }
            }
        }
    }
}
