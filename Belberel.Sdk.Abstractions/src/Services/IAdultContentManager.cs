using Belberel.Sdk.Abstractions.Data;

namespace Belberel.Sdk.Abstractions.Services
{
    /// <summary>
    /// Remembers, per settings key, the login and parental-control state last seen, so that a
    /// screen can tell whether adult content must be filtered again.
    /// </summary>
    public interface IAdultContentManager
    {
        AdultContentSettings GetAdultContentSettings(string settingsKey);

        bool HasUserStateChanged(string settingsKey);

        void UpdateUserState(string settingsKey);
    }
}
