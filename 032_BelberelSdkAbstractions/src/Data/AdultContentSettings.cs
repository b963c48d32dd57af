using System;
using VellaTix.Sdk.Abstractions.Data;

namespace Belberel.Sdk.Abstractions.Data
{
    /// <summary>
    /// The user state adult-content filtering depends on; two settings are equal when login,
    /// parental-control state, user and key are all the same.
    /// </summary>
    public sealed class AdultContentSettings : IEquatable<AdultContentSettings>
    {
        public AdultContentSettings(bool isLoggedIn, ParentalControlState parentalControlState, string userId, string settingsKey)
        {
            IsLoggedIn = isLoggedIn;
            ParentalControlState = parentalControlState;
            UserId = userId;
            SettingsKey = settingsKey;
        }

        public bool IsLoggedIn { get; }

        public ParentalControlState ParentalControlState { get; }

        public string UserId { get; }

        public string SettingsKey { get; }

        public bool Equals(AdultContentSettings other)
        {
            return other != null
                && IsLoggedIn == other.IsLoggedIn
                && ParentalControlState == other.ParentalControlState
                && UserId == other.UserId
                && SettingsKey == other.SettingsKey;
        }

        public override bool Equals(object obj) => Equals(obj as AdultContentSettings);

        public override int GetHashCode() => HashCode.Combine(IsLoggedIn, ParentalControlState, UserId, SettingsKey);
    }
}
