/*
 * Reads a tile stored in the local database by asset id, copies its media file list into a small
 * wrapper and hands that to the format finder, which judges playability and returns a format's
 * address. Every public method goes through the private Find helper. Find returns the type's
 * default (false or null) for an empty id or for a tile that carries no media files, and it
 * disposes the database handle when the read ends. FillAdditionalVideos also writes the filtered
 * list into the asset's live data, replacing the list that was there.
 */
using System.Collections.Generic;
using System.Linq;
using VellaTix.Sdk.Abstractions.Contracts.DataTransferObjects;
using VellaTix.Sdk.Abstractions.Data;
using VellaTix.Sdk.Abstractions.DataModels;
using VellaTix.Sdk.Abstractions.Models;
using VellaTix.Sdk.Abstractions.LiveData;
using VellaTix.Sdk.Abstractions.Services;
using VellaTix.Sdk.Portable.Infrastructure;
using VellaTix.Sdk.Portable.RealmDb;
using VellaTix.Sdk.Portable.Repositories;

namespace VellaTix.Sdk.Portable.Services.Implementations
{
    /// <summary>
    /// Media files of a stored tile by the asset's id: whether a file of a role (the trailer)
    /// has a format this device plays, that format's address, and the asset's extra videos.
    /// </summary>
    public class MediaFormatManager : IMediaFormatManager
    {
        private readonly ITilesDtoRepository tilesDtoRepository;
        private readonly IMediaFormatFinder mediaFormatFinder;
        private readonly ILiveDataDb liveDataDb;

        public MediaFormatManager(ITilesDtoRepository tilesDtoRepository, IMediaFormatFinder mediaFormatFinder, ILiveDataDb liveDataDb)
        {
            this.liveDataDb = liveDataDb;
            this.tilesDtoRepository = tilesDtoRepository;
            this.mediaFormatFinder = mediaFormatFinder;
        }

        public bool CheckIfMediaFileCanBePlayed(string assetId, string roleCodename = null) =>
            Find(assetId, files => mediaFormatFinder.CheckIfMediaFileCanBePlayed(files, roleCodename));

        /// <summary>
        /// A file id, when given, wins and the role is ignored. The null-conditional makes the
        /// address null whenever the finder resolves no playable format.
        /// </summary>
        public string FindMediaFormatUrl(string assetId, string roleCodename, int? mediaContentMediaFileId = null) =>
            Find(assetId, files => (mediaContentMediaFileId is { } id
                ? mediaFormatFinder.FindMediaFormatResult(files, id)
                : mediaFormatFinder.FindMediaFormatResult(files, roleCodename))?.Url);

        /// <summary>
        /// The asset's extra videos (trailer, teaser, extras) this device plays, as the page's "More
        /// videos" row shows them.
        /// </summary>
        public void FillAdditionalVideos(string assetId)
        {
            // A file qualifies only when its role is one of the additional video types and the
            // finder resolves a playable format for that exact file id. The title falls back to
            // the image's title.
            var videos = Find(assetId, files => files.MediaFiles?
                .Where(file => CalleLinConstants.AdditionalVideoTypes.Contains(file.RoleCodename)
                               && mediaFormatFinder.FindMediaFormatResult(files, file.MediaContentMediaFileId) != null)
                .Select(file => new AdditionalVideoLiveData
                {
                    MediaContentMediaFileId = file.MediaContentMediaFileId,
                    Title = file.Title ?? file.Image?.Title,
                    ImageUrl = file.Image?.Url,
                    IsPlayButtonVisible = true,
                    PlayButtonType = PlayButtonType.Vod,
                    IsPlayVisible = true
                }).ToList());
            // Null means an empty id, a tile without media files, or a tile whose MediaFiles is
            // null, and the live data is then left untouched. An empty list still clears the row.
            if (videos == null)
            {
                return;
            }

            liveDataDb.Update<AssetLiveData>(assetId, asset =>
            {
                asset.AdditionalVideos.Clear();
                videos.ForEach(asset.AdditionalVideos.Add);
            });
        }

        private T Find<T>(string assetId, System.Func<ITileMediaFiles, T> read)
        {
            if (string.IsNullOrEmpty(assetId))
            {
                return default;
            }

            using var tile = tilesDtoRepository.FindTileFromDb(assetId);
            // ToList builds the list while the tile handle is still open, and read runs before the
            // using declaration disposes that handle.
            return tile.Item is IMediaFilesTileDto dto ? read(new TileMediaFiles { MediaFiles = dto.MediaFiles?.ToList() }) : default;
        }

        private class TileMediaFiles : ITileMediaFiles
        {
            public List<MediaFileResultDto> MediaFiles { get; set; }
        }
    }
}
