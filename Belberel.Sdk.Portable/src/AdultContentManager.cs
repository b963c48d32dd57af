using System;
using System.Collections.Concurrent;


using VellaTix.Sdk.Abstractions.Data;
using VellaTix.Sdk.Abstractions.Services;
using Belberel.Sdk.Abstractions.Data;
using Belberel.Sdk.Abstractions.Services;

namespace Belberel.Sdk.Portable.Services.Implementations
{
    /// <summary>
    /// Keeps one stored snapshot per settings key of the user's login and parental-control state,
    /// so that callers can detect changes since their last check. GetAdultContentSettings builds a
    /// fresh snapshot each time, and HasUserStateChanged compares one with the stored copy. A
    /// change keeps reporting true until UpdateUserState stores the current snapshot.
    /// </summary>
    public class AdultContentManager : IAdultContentManager
    {
        private readonly IParentalControlManager parentalControlManager;
        private readonly IUserManager userManager;
        private readonly ConcurrentDictionary<string, AdultContentSettings> adultContentSettings;

        public AdultContentManager(IParentalControlManager parentalControlManager, IUserManager userManager)
        {
            this.parentalControlManager = parentalControlManager;
            this.userManager = userManager;
            adultContentSettings = new ConcurrentDictionary<string, AdultContentSettings>();
        }

        public AdultContentSettings GetAdultContentSettings(string settingsKey)
        {
            // Stays NotLogged for anonymous users. Enabled or Disabled is derived only when
            // someone is logged in.
            var parentalControlState = ParentalControlState.NotLogged;

            if (userManager.IsLoggedIn)
            {
                parentalControlState = parentalControlManager.ParentalControl.IsParentalControlEnabled
                    ? ParentalControlState.Enabled 
                    : ParentalControlState.Disabled;
            }

            // UserId is read from UserInfo even when no one is logged in.
            return new AdultContentSettings(
                userManager.IsLoggedIn, 
                parentalControlState,
                userManager.UserInfo.UserId,
                settingsKey);
        }

        public bool HasUserStateChanged(string settingsKey)
        {
            AdultContentSettings lastAdultContentSetting = null;
            // A key seen for the first time, or one stored with a null value, counts as changed,
            // and its current snapshot is stored immediately.
            if (!(adultContentSettings.TryGetValue(settingsKey, out lastAdultContentSetting) && lastAdultContentSetting != null))
            {
                adultContentSettings[settingsKey] = GetAdultContentSettings(settingsKey);
                return true;
            }
            // Relies on AdultContentSettings.Equals. The fresh snapshot is not stored, so repeated
            // calls keep returning true until UpdateUserState runs.
            return !GetAdultContentSettings(settingsKey).Equals(lastAdultContentSetting);
        }

        public void UpdateUserState(string settingsKey)
        {
            adultContentSettings[settingsKey] = GetAdultContentSettings(settingsKey);
        }
    }
}
