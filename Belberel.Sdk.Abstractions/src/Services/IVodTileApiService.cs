using System.Threading.Tasks;
using Dordenor.Belberel.Vod.Tiles.Messages;
using VellaTix.Sdk.Abstractions.Data;

namespace Belberel.Sdk.Abstractions.Services
{
    /// <summary>
    /// The "VodTile" service: filtered lists of on-demand tiles.
    /// </summary>
    public interface IVodTileApiService
    {
        Task<ApiResponseWrapper<GetVodTilesResponse>> FilterVodTilesAsync(FilterVodTilesArgs args);
    }
}
