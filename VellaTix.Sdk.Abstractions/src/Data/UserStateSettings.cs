using System;

namespace VellaTix.Sdk.Abstractions.Data
{
    /// <summary>
    /// The user state a screen's content was loaded for; two settings are equal when login, parental control, user and key all match, so a change means the content must be reloaded.
    /// </summary>
    public class UserStateSettings : IEquatable<UserStateSettings>
    {
        public UserStateSettings(bool isLoggedIn, ParentalControlState parentalControlState, string userId, string settingsKey)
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

        public bool Equals(UserStateSettings other)
            => other != null && IsLoggedIn == other.IsLoggedIn && ParentalControlState == other.ParentalControlState
               && UserId == other.UserId && SettingsKey == other.SettingsKey;

        public override bool Equals(object obj) => Equals(obj as UserStateSettings);

        public override int GetHashCode() => HashCode.Combine(IsLoggedIn, ParentalControlState, UserId, SettingsKey);
    }
}
