using System.Threading.Tasks;
using VellaTix.Sdk.Abstractions.Contracts.Messages;
using VellaTix.Sdk.Abstractions.LiveData;
using VellaTix.Sdk.Portable.RealmDb;
using VellaTix.Sdk.Portable.Repositories.LiveData;

namespace VellaTix.Sdk.XF.Services.Implementations
{
    /// <summary>
    /// After a change that affects what the user may do with an asset (a recording set or
    /// removed, a PIN entered), the asset is synced again: the live data repository rebuilds its
    /// AssetLiveData record, permission flags included.
    /// </summary>
    public class LiveDataPermissions : ILiveDataPermissions
    {
        private readonly ILiveDataDb liveDataDb;
        private readonly ILiveDataRepository liveDataRepository;

        public LiveDataPermissions(ILiveDataDb liveDataDb, ILiveDataRepository liveDataRepository)
        {
            this.liveDataDb = liveDataDb;
            this.liveDataRepository = liveDataRepository;
        }

        public async Task UpdatePermission(string assetId)
        {
            if (string.IsNullOrEmpty(assetId))
            {
                return;
            }

            string type;
            using (var asset = liveDataDb.Find<AssetLiveData>(assetId))
            {
                type = asset.Item?.Type;
            }

            var args = string.IsNullOrEmpty(type) ? new BaseTileArgs(assetId) : new BaseTileArgs(assetId, type);
            await liveDataRepository.SyncAssetsAsync(new[] { args }).ConfigureAwait(false);
        }
    }
}
