using VellaTix.Sdk.Abstractions.Data;

namespace Belberel.Sdk.Abstractions.Data
{
    /// <summary>
    /// The user state adult-content filtering depends on: VellaTix.Sdk.Abstractions' UserStateSettings (equal when login,
    /// parental-control state, user and key are all the same) under the Belberel name.
    /// </summary>
    public sealed class AdultContentSettings : UserStateSettings
    {
        public AdultContentSettings(bool isLoggedIn, ParentalControlState parentalControlState, string userId, string settingsKey)
            : base(isLoggedIn, parentalControlState, userId, settingsKey)
        {
        }
    }
}
