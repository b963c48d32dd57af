/*
 * Plays an asset's media file, chosen either by role codename or by media file id.
 */
using System.Threading.Tasks;

namespace VellaTix.Sdk.Abstractions.Services
{
    public interface IPlayMediaFileService
    {
        Task PlayMediaFileAsync(string assetId, string roleCodename);
        Task PlayMediaFileAsync(string assetId, int mediaContentMediaFileId);
    }
}
