using VellaTix.Sdk.Abstractions.Contracts.DataTransferObjects;
using VellaTix.Sdk.Portable.RealmDb;
using VellaTix.Sdk.Portable.Repositories;

namespace VellaTix.Sdk.XF.Services.Implementations
{
    /// <summary>
    /// Before the navigation is reset (logout, registration), the cached pages and the stored user
    /// data the pages are rebuilt from (progress, recordings, playlists) are dropped so the rebuilt
    /// pages never show the previous session's data.
    /// </summary>
    public class ClearCacheService : IClearCacheService
    {
        private readonly IPageCacheProvider pageCacheProvider;
        private readonly ITilesDtoDb tilesDtoDb;

        public ClearCacheService(IPageCacheProvider pageCacheProvider, ITilesDtoDb tilesDtoDb)
        {
            this.pageCacheProvider = pageCacheProvider;
            this.tilesDtoDb = tilesDtoDb;
        }

        public void ClearCacheBeforeResetNavigation()
        {
            pageCacheProvider.ClearPagesCache();

            using var realm = tilesDtoDb.GetRealm();
            realm.Write(() =>
            {
                realm.RemoveAll<GetContinueContentsDto>();
                realm.RemoveAll<GetRecordingsDto>();
                realm.RemoveAll<PlaylistMediaContentDto>();
            });
        }
    }
}
