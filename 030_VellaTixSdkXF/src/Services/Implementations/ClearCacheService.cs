namespace VellaTix.Sdk.XF.Services.Implementations
{
    /// <summary>
    /// Before the navigation is reset (logout, registration), the cached pages are dropped so the
    /// rebuilt pages never show the previous session's data.
    /// </summary>
    public class ClearCacheService : IClearCacheService
    {
        private readonly IPageCacheProvider pageCacheProvider;

        public ClearCacheService(IPageCacheProvider pageCacheProvider)
        {
            this.pageCacheProvider = pageCacheProvider;
        }

        public void ClearCacheBeforeResetNavigation()
        {
            pageCacheProvider.ClearPagesCache();
        }
    }
}
