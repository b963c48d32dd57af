/*
 * Decides whether the app should force an update, suggest one, or go on to login, based on server
 * version data, and detects when the installed version has changed. Both checks store a version in
 * Xamarin.Essentials Preferences, so their answers depend on earlier calls. Versions are compared
 * token by token by CompareVersions.
 */
using VellaTix.Sdk.Abstractions.Data;
using VellaTix.Sdk.Abstractions.Services;
using System;
using System.Linq;
using Xamarin.Essentials;
using CheckVersionAction = Dordenor.Sdk.Abstractions.Data.CheckVersionAction;

namespace VellaTix.Sdk.Portable.Services.Implementations
{
    public class AppUpdateService : IAppUpdateService, Dordenor.Sdk.Abstractions.Services.IAppUpdateService
    {
        private readonly AppSettings appSettings;
        public AppUpdateService(AppSettings appSettings)
        {
            this.appSettings = appSettings;
        }

        public CheckVersionAction CheckIfAppUpdatePageShouldBeDisplayed(CheckVersionData checkVersionData)
        {
            // The login page is the default result for null data, for unrecognised actions, and
            // for an Update that was already shown.
            var checkVersionAction = CheckVersionAction.RequestLoginPage;

            if (checkVersionData == null)
            {
                return checkVersionAction;
            }

            if (checkVersionData.Action == CheckVersionAction.ForceUpdate)
            {
                checkVersionAction = CheckVersionAction.ForceUpdate;
            }
            else if (checkVersionData.Action == CheckVersionAction.Update && CheckWarningForInfoAction(checkVersionData))
            {
                checkVersionAction = CheckVersionAction.Update;
            }

            return checkVersionAction;
        }

        public bool ShouldClearCacheOnAppUpdate()
        {
            // On first run no value is stored, so "0.0.0" is used and any other AppVersion counts
            // as a change.
            var previousApplicationVersion = Preferences.Get("PreviousApplicationVersionKey", "0.0.0");
            var applicationVersionHasChanged = CompareVersions(previousApplicationVersion, this.appSettings.AppVersion) != 0;
            // The current version is written on every call, so only the first call after a version
            // change returns true.
            Preferences.Set("PreviousApplicationVersionKey", this.appSettings.AppVersion);
            return applicationVersionHasChanged;
        }

        /// <summary>
        /// The Dordenor interface's ShouldClearChacheOnAppUpdate member is forwarded to the same
        /// logic, including its write to Preferences.
        /// </summary>
        bool Dordenor.Sdk.Abstractions.Services.IAppUpdateService.ShouldClearChacheOnAppUpdate() => ShouldClearCacheOnAppUpdate();

        protected bool CheckWarningForInfoAction(CheckVersionData checkVersionData)
        {
            string lastUpdateVersion = Preferences.Get("lastUpdateVersion", "0.0.0");
            bool showWarning = false;
            if (!string.IsNullOrEmpty(checkVersionData?.Version))
            {
                // True only when the server version is strictly newer than the last stored one; an
                // empty or missing version never warns.
                showWarning = CompareVersions(lastUpdateVersion, checkVersionData?.Version) < 0;
            }
            if (showWarning) { Preferences.Set("lastUpdateVersion", checkVersionData?.Version); }


            return showWarning;
        }
        /// <summary>
        /// Returns a negative value, zero or a positive value for version1 below, equal to or above
        /// version2. Missing trailing tokens count as "0", so "1.2" equals "1.2.0".
        /// </summary>
        private int CompareVersions(string version1, string version2)
        {
            var version1Tokens = version1.Split('.');
            var version2Tokens = version2.Split('.');
            var length = Math.Max(version1Tokens.Length, version2Tokens.Length);
            var version1Padded = Enumerable.Repeat("0", length).ToArray();
            var version2Padded = Enumerable.Repeat("0", length).ToArray();

            Array.Copy(version1Tokens, version1Padded, version1Tokens.Length);
            Array.Copy(version2Tokens, version2Padded, version2Tokens.Length);

            return version1Padded.Zip(version2Padded, (string v1, string v2) => {

                // Tokens are left-padded with zeros to the same width so they compare numerically
                // as strings. For example, "10" against "9" becomes "10" against "09", which is
                // greater, so "1.10" ranks above "1.9".
                var minLength = Math.Max(v1.Length, v2.Length);
                v1 = v1.PadLeft(minLength, '0');
                v2 = v2.PadLeft(minLength, '0');

                return v1.CompareTo(v2);

            }).FirstOrDefault(i => i != 0);
        }
    }
}
