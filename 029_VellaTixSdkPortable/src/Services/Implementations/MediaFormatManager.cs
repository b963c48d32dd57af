using System.Linq;
using VellaTix.Sdk.Abstractions.Contracts.DataTransferObjects;
using VellaTix.Sdk.Abstractions.Contracts.Messages;
using VellaTix.Sdk.Abstractions.Services;
using VellaTix.Sdk.Portable.Repositories;

namespace VellaTix.Sdk.Portable.Services.Implementations
{
    /// <summary>
    /// Finds an asset's media files (main, trailer, extras) by role in its stored tile.
    /// </summary>
    public class MediaFormatManager : IMediaFormatManager
    {
        private readonly ITilesDtoRepository tilesDtoRepository;

        public MediaFormatManager(ITilesDtoRepository tilesDtoRepository)
        {
            this.tilesDtoRepository = tilesDtoRepository;
        }

        public bool CheckIfMediaFileCanBePlayed(string assetId, string roleCodename = null)
            => !string.IsNullOrWhiteSpace(FindMediaFormatUrl(assetId, roleCodename));

        public string FindMediaFormatUrl(string assetId, string roleCodename, int? mediaContentMediaFileId = null)
        {
            using var found = tilesDtoRepository.FindTilesFromDb(new[] { new BaseTileArgs(assetId) });
            var mediaFiles = (found.Item?.FirstOrDefault() as IMediaFilesTileDto)?.MediaFiles;
            var mediaFile = mediaFiles?.FirstOrDefault(m => mediaContentMediaFileId.HasValue
                ? m.MediaContentMediaFileId == mediaContentMediaFileId.Value
                : roleCodename == null || m.RoleCodename == roleCodename);
            return mediaFile?.Formats?.FirstOrDefault(f => !string.IsNullOrWhiteSpace(f.Url))?.Url;
        }

        public void FillAdditionalVideos(string assetId)
        {
        }
    }
}
