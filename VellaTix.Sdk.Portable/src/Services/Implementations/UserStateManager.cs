/*
 * Keeps, per caller key, a snapshot of login status, parental-control state and user id, so pages
 * can ask whether user state differs from the snapshot they last accepted. It also records which
 * pages have refreshed region-related data since the last region change. Three subscriptions reset
 * these records: a region change clears the page list, a user state change clears all snapshots,
 * and a profile-ready event clears them only when the keyed comparer reports a difference.
 * Disposing ends the subscriptions.
 */
using Autofac;
using VellaTix.Sdk.Abstractions.Data;
using VellaTix.Sdk.Abstractions.Services;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Reactive.Linq;

namespace VellaTix.Sdk.Portable.Services.Implementations
{
    public class UserStateManager : IUserStateManager, IDisposable
    {
        private readonly IParentalControlManager parentalControlManager;
        private readonly IUserManager userManager;
        private readonly IUserProfileComparer userProfileComparer;
        private readonly IRegionManager regionManager;
        private readonly IDisposable userStateSubscription;
        private readonly IDisposable userProfileReadySubscription;
        private readonly IDisposable regionChangedSubscription;
        private bool disposed = false;

        /// <summary>
        /// Snapshots last accepted by each caller key; a missing entry counts as changed.
        /// </summary>
        private readonly ConcurrentDictionary<string, UserStateSettings> userStateSettings;
        /// <summary>
        /// Pages that refreshed region data since the last region change; membership means up to
        /// date.
        /// </summary>
        private readonly List<string> pagesWithUpdatedDataRelatedWithRegion = new List<string>();

        public UserStateManager(IParentalControlManager parentalControlManager, IUserManager userManager, ILifetimeScope scope, IRegionManager regionManager)
        {
            this.parentalControlManager = parentalControlManager;
            this.userManager = userManager;
            this.regionManager = regionManager;
            // The comparer is resolved by key from the scope; its true result means the profiles
            // match.
            this.userProfileComparer = scope.ResolveKeyed<IUserProfileComparer>("UserStateProfileComparer");

            regionChangedSubscription = this.regionManager.WhenRegionChanged.Subscribe(OnRegionUpdated);
            userStateSubscription = this.userManager.WhenUserStateChanged.Subscribe(OnUserStateChanged);
            userProfileReadySubscription = this.userManager.WhenUserProfileReady.Subscribe(OnUserProfileReady);

            userStateSettings = new ConcurrentDictionary<string, UserStateSettings>();
        }

        /// <summary>
        /// Any user state change drops every snapshot, so each key next reports a change.
        /// </summary>
        private void OnUserStateChanged(UserInfo userInfo)
        {
            userStateSettings.Clear();
        }

        private void OnRegionUpdated(Dictionary<string, Abstractions.Contracts.Messages.RegionResult> currentRegions)
        {
            pagesWithUpdatedDataRelatedWithRegion.Clear();
        }

        private void OnUserProfileReady(ProfilesContainer profilesContainer)
        {
            // Matching old and new profiles keep the snapshots, so profile reloads with no
            // relevant difference do not make pages refresh.
            if (userProfileComparer.Compare(profilesContainer))
            {
                return;
            }

            userStateSettings.Clear();
        }

        public UserStateSettings GetUserStateSettings(string settingsKey)
        {
            // The parental-control manager is consulted only when a user is logged in.
            var parentalControlState = ParentalControlState.NotLoggedIn;
            if (userManager.IsLoggedIn)
            {
                parentalControlState = parentalControlManager.ParentalControl.IsParentalControlEnabled
                            ? ParentalControlState.LoggedInWithParentalControlOn
                            : ParentalControlState.LoggedInWithParentalControlOff;
            }

            // A fresh snapshot is built on every call; it is not stored here.
            return new UserStateSettings(userManager.IsLoggedIn, parentalControlState, userManager.UserInfo.UserId, settingsKey);
        }

        public bool HasUserStateChanged(string settingsKey)
        {
            // The first check for a key stores a snapshot and reports true. Later checks only
            // compare and do not store, so a key keeps reporting true until UpdateUserState is
            // called. For example, "home" reports true once, then false, then true after a login
            // until updated.
            if (!userStateSettings.TryGetValue(settingsKey, out var localUserStateSettings) || localUserStateSettings == null)
            {
                userStateSettings[settingsKey] = GetUserStateSettings(settingsKey);
                return true;
            }

            var globalUserStateSettings = GetUserStateSettings(settingsKey);
            return !globalUserStateSettings.Equals(localUserStateSettings);
        }

        public void UpdateUserState(string settingsKey)
        {
            userStateSettings[settingsKey] = GetUserStateSettings(settingsKey);
        }

        /// <summary>
        /// A page counts as outdated until it records itself, and every region change clears all
        /// records.
        /// </summary>
        public bool HasOutdatedDataRelatedWithRegion(string pageKey)
        {
            return !pagesWithUpdatedDataRelatedWithRegion.Contains(pageKey);
        }

        public void UpdateInfoAboutDataRelatedWithRegion(string pageKey)
        {
            // Duplicates are not checked; repeated adds only lengthen the list and do not change
            // Contains.
            pagesWithUpdatedDataRelatedWithRegion.Add(pageKey);
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// The disposed flag makes repeated calls do nothing, so each subscription is disposed at
        /// most once.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!disposed)
            {
                disposed = true;
                if (disposing)
                {
                    regionChangedSubscription.Dispose();
                    userStateSubscription.Dispose();
                    userProfileReadySubscription.Dispose();
                }
            }
        }
    }
}
