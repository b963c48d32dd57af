/*
 * Checks whether an asset's media file can be played and finds its format URL. The role codename
 * and media file id are optional.
 */
namespace VellaTix.Sdk.Abstractions.Services
{
    public interface IMediaFormatManager
    {
        bool CheckIfMediaFileCanBePlayed(string assetId, string roleCodename = null);
        string FindMediaFormatUrl(string assetId, string roleCodename, int? mediaContentMediaFileId = null);

        void FillAdditionalVideos(string assetId);
    }
}
