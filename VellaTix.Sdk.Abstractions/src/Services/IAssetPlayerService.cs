/*
 * Plays an asset by id and codename; videoType is optional and null by default.
 */
using System.Threading.Tasks;

namespace VellaTix.Sdk.Abstractions.Services
{
    public interface IAssetPlayerService
    {
        Task PlayAssetAsync(string id, string codename, Data.VideoType? videoType = null);
    }
}
