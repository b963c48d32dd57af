/*
 * Resolves a playable address through the media format manager, either by role or by file id, and
 * starts the player on that address for the asset. The role overload treats the role "trailer" as
 * a trailer and every other role as VOD, and the file-id overload always plays as VOD. Nothing is
 * played when no address is found.
 */
using System.Threading.Tasks;
using VellaTix.Sdk.Abstractions.Data;
using VellaTix.Sdk.Abstractions.Services;
using VellaTix.Sdk.Portable.RealmDb;

namespace VellaTix.Sdk.Portable.Services.Implementations
{
    /// <summary>
    /// Plays one media file of an asset (its trailer or an extra) by the file's own address.
    /// </summary>
    public class PlayMediaFileService : IPlayMediaFileService
    {
        private readonly IPlayerInitializer playerInitializer;
        private readonly IMediaFormatManager mediaFormatManager;
        private readonly ILiveDataDb liveDataDb;

        public PlayMediaFileService(IPlayerInitializer playerInitializer, IMediaFormatManager mediaFormatManager, ILiveDataDb liveDataDb)
        {
            this.playerInitializer = playerInitializer;
            this.mediaFormatManager = mediaFormatManager;
            this.liveDataDb = liveDataDb;
        }

        public Task PlayMediaFileAsync(string assetId, string roleCodename)
            => PlayAsync(assetId, mediaFormatManager.FindMediaFormatUrl(assetId, roleCodename), roleCodename == "trailer" ? VideoType.Trailer : VideoType.Vod);

        public Task PlayMediaFileAsync(string assetId, int mediaContentMediaFileId)
            => PlayAsync(assetId, mediaFormatManager.FindMediaFormatUrl(assetId, null, mediaContentMediaFileId), VideoType.Vod);

        private async Task PlayAsync(string assetId, string url, VideoType videoType)
        {
            if (string.IsNullOrWhiteSpace(url))
            {
                return;
            }

            // The asset details are set before playback starts. The player receives the codename
            // from live data, or null when the asset is not in the store.
            using var asset = liveDataDb.Find<Abstractions.LiveData.AssetLiveData>(assetId);
            playerInitializer.SetAssetDetails(assetId, videoType);
            await playerInitializer.PlayFromUrlAsync(url, asset.Item?.Codename);
        }
    }
}
