/*
 * Checks user permissions for assets, tile args or tile models. Overloads that take collections
 * return PermissionResponse values in a dictionary keyed by string, and single asset or tile
 * overloads return one response. PPV permission is checked synchronously by program codename.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using VellaTix.Sdk.Abstractions.Contracts.Messages;
using VellaTix.Sdk.Abstractions.Data;
using VellaTix.Sdk.Abstractions.LiveData;
using VellaTix.Sdk.Abstractions.Models;

namespace VellaTix.Sdk.Abstractions.Services
{
    public interface IPermissionService
    {
        Task<IDictionary<string, PermissionResponse>> CheckUserPermissionAsync(IEnumerable<AssetLiveData> assets);
        Task<IDictionary<string, PermissionResponse>> CheckUserPermissionAsync(IList<BaseTileArgs> ids);
        Task<PermissionResponse> CheckUserPermissionAsync(AssetLiveData asset);
        Task<IDictionary<string, PermissionResponse>> CheckUserPermissionAsync(IEnumerable<IBaseTileModel> tiles);
        Task<PermissionResponse> CheckUserPermissionAsync(IBaseTileModel tile);

        bool CheckPpvPermission(string programCodename);
    }
}
