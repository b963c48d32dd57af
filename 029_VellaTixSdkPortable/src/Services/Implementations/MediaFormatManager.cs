using System.Collections.Generic;
using System.Linq;
using VellaTix.Sdk.Abstractions.Contracts.DataTransferObjects;
using VellaTix.Sdk.Abstractions.DataModels;
using VellaTix.Sdk.Abstractions.Models;
using VellaTix.Sdk.Abstractions.Services;
using VellaTix.Sdk.Portable.Repositories;

namespace VellaTix.Sdk.Portable.Services.Implementations
{
    /// <summary>
    /// Media files of a stored tile by the asset's id: whether a file of a role (the trailer)
    /// has a format this device plays, and that format's address.
    /// </summary>
    public class MediaFormatManager : IMediaFormatManager
    {
        private readonly ITilesDtoRepository tilesDtoRepository;
        private readonly IMediaFormatFinder mediaFormatFinder;

        public MediaFormatManager(ITilesDtoRepository tilesDtoRepository, IMediaFormatFinder mediaFormatFinder)
        {
            this.tilesDtoRepository = tilesDtoRepository;
            this.mediaFormatFinder = mediaFormatFinder;
        }

        public bool CheckIfMediaFileCanBePlayed(string assetId, string roleCodename = null) =>
            Find(assetId, files => mediaFormatFinder.CheckIfMediaFileCanBePlayed(files, roleCodename));

        public string FindMediaFormatUrl(string assetId, string roleCodename, int? mediaContentMediaFileId = null) =>
            Find(assetId, files => (mediaContentMediaFileId is { } id
                ? mediaFormatFinder.FindMediaFormatResult(files, id)
                : mediaFormatFinder.FindMediaFormatResult(files, roleCodename))?.Url);

        /// <summary>
        /// No caller fills them: the stored tile already carries its media files, which the calls
        /// above read.
        /// </summary>
        public void FillAdditionalVideos(string assetId)
        {
        }

        private T Find<T>(string assetId, System.Func<ITileMediaFiles, T> read)
        {
            if (string.IsNullOrEmpty(assetId))
            {
                return default;
            }

            using var tile = tilesDtoRepository.FindTileFromDb(assetId);
            return tile.Item is IMediaFilesTileDto dto ? read(new TileMediaFiles { MediaFiles = dto.MediaFiles?.ToList() }) : default;
        }

        private class TileMediaFiles : ITileMediaFiles
        {
            public List<MediaFileResultDto> MediaFiles { get; set; }
        }
    }
}
