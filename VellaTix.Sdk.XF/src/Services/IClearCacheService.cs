namespace VellaTix.Sdk.XF.Services
{
    /// <summary>
    /// Drops what the app keeps of the current session's pages before the navigation is reset
    /// (logout, registration).
    /// </summary>
    public interface IClearCacheService
    {
        void ClearCacheBeforeResetNavigation();
    }
}
