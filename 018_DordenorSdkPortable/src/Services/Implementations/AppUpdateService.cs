using System;
using System.Linq;
using Dordenor.Sdk.Abstractions.Data;
using Dordenor.Sdk.Abstractions.Services;
using Dordenor.Sdk.Portable.Infrastructure;
using Xamarin.Essentials;

namespace Dordenor.Sdk.Portable.Services.Implementations
{
    /// <summary>
    /// Decides from the server's version check whether the update page is shown, and notices a
    /// new app version (to clear the cache once after an update).
    /// </summary>
    public class AppUpdateService : IAppUpdateService
    {
        private readonly AppSettings appSettings;

        public AppUpdateService(AppSettings appSettings)
        {
            this.appSettings = appSettings;
        }

        /// <summary>
        /// ForceUpdate always shows the page; Info shows it once per offered version (the version
        /// is remembered); no data or anything else needs no dialog.
        /// </summary>
        public CheckVersionAction CheckIfAppUpdatePageShouldBeDisplayed(CheckVersionData checkVersionData)
        {
            if (checkVersionData == null)
            {
                return CheckVersionAction.NoDialogNeed;
            }

            if (checkVersionData.Action == CheckVersionAction.ForceUpdate)
            {
                return CheckVersionAction.ForceUpdate;
            }

            if (checkVersionData.Action == CheckVersionAction.Info && IsNewerThanLastOfferedVersion(checkVersionData.Version))
            {
                return CheckVersionAction.Info;
            }

            return CheckVersionAction.NoDialogNeed;
        }

        /// <summary>
        /// Stores the current version, so only the first call after a version change returns true.
        /// </summary>
        public bool ShouldClearChacheOnAppUpdate()
        {
            var previousVersion = Preferences.Get(DordenorSdkConstants.AppSettingsKeys.PreviousApplicationVersionKey, "0.0.0");
            Preferences.Set(DordenorSdkConstants.AppSettingsKeys.PreviousApplicationVersionKey, appSettings.AppVersion);
            return CompareVersions(previousVersion, appSettings.AppVersion) != 0;
        }

        private bool IsNewerThanLastOfferedVersion(string version)
        {
            if (string.IsNullOrEmpty(version))
            {
                return false;
            }

            var lastOfferedVersion = Preferences.Get(DordenorSdkConstants.AppSettingsKeys.LastUpdateVersionKey, "0.0.0");
            if (CompareVersions(lastOfferedVersion, version) >= 0)
            {
                return false;
            }

            Preferences.Set(DordenorSdkConstants.AppSettingsKeys.LastUpdateVersionKey, version);
            return true;
        }

        /// <summary>
        /// Dotted versions compared part by part as numbers where they are numbers ("1.10" &gt;
        /// "1.9"); missing parts count as 0.
        /// </summary>
        private static int CompareVersions(string version1, string version2)
        {
            var parts1 = (version1 ?? string.Empty).Split('.');
            var parts2 = (version2 ?? string.Empty).Split('.');
            var length = Math.Max(parts1.Length, parts2.Length);

            return Enumerable.Range(0, length)
                .Select(i => ComparePart(i < parts1.Length ? parts1[i] : "0", i < parts2.Length ? parts2[i] : "0"))
                .FirstOrDefault(c => c != 0);
        }

        private static int ComparePart(string part1, string part2)
        {
            return long.TryParse(part1, out var number1) && long.TryParse(part2, out var number2)
                ? number1.CompareTo(number2)
                : string.CompareOrdinal(part1, part2);
        }
    }
}
