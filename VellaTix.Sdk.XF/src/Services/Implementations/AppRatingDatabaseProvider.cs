using System;
using System.Globalization;
using Xamarin.Essentials;

namespace VellaTix.Sdk.XF.Services.Implementations
{
    /// <summary>
    /// Keeps the app's first-launch date in the preferences (written on the first read); the
    /// last device error date is read from the same store and is the earliest date when none
    /// was recorded.
    /// </summary>
    public class AppRatingDatabaseProvider : IAppRatingDatabaseProvider
    {
        private const string FirstLaunchKey = "AppRatingFirstLaunchApplicationDate";
        private const string LastErrorKey = "AppRatingLastErrorDate";

        public DateTime GetFirstLaunchApplicationDate()
        {
            var stored = Read(FirstLaunchKey);
            if (stored.HasValue)
            {
                return stored.Value;
            }

            var now = DateTime.Now;
            Preferences.Set(FirstLaunchKey, now.ToString("o", CultureInfo.InvariantCulture));
            return now;
        }

        public DateTime GetLastErrorDate() => Read(LastErrorKey) ?? DateTime.MinValue;

        private static DateTime? Read(string key)
        {
            var text = Preferences.Get(key, (string)null);
            return DateTime.TryParse(text, CultureInfo.InvariantCulture, DateTimeStyles.RoundtripKind, out var date)
                ? date
                : (DateTime?)null;
        }
    }
}
