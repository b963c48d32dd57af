/*
 * Plays an asset by id. videoType is optional and defaults to null.
 */
using System.Threading.Tasks;
using VellaTix.Sdk.Abstractions.Data;

namespace VellaTix.Sdk.Abstractions.Services
{
    public interface IPlayAssetService
    {
        Task PlayAssetAsync(string assetId, VideoType? videoType = null);
    }
}
