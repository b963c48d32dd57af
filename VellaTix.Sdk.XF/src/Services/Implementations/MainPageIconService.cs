/*
 * Resolves an icon file name for a main page codename, choosing the Android table or the iOS table
 * by the running platform. Both tables map the same four codenames, and the two home codenames
 * share an icon.
 */
using System.Collections.Generic;
using System.Linq;
using Dordenor.Sdk.Abstractions.Data;
using VellaTix.Sdk.XF.Utils;
using Xamarin.Forms;

namespace VellaTix.Sdk.XF.Services.Implementations
{
    public class MainPageIconService : IMainPagePngIconService
    {
        private Dictionary<string, string> iosIconsDictionary =
            new Dictionary<string, string>
            {
                {"mainpage", "home.png"},
                {"MainPageForOneChannel", "home.png"},
                {"MyZone", "my_zone.png"},
                {"movies-from-tv", "film.png"},
            };

        private Dictionary<string, string> androidIconsDictionary =
            new Dictionary<string, string>()
            {
                {"mainpage", "baseline_home_white_24.png"},
                {"MainPageForOneChannel", "baseline_home_white_24.png"},
                {"MyZone", "baseline_book_white_24.png"},
                {"movies-from-tv", "baseline_local_movies_white_24.png"},
            };

        public string GetIconPath(string mainPageCodename)
        {
            // Every platform other than Android, not only iOS, uses the iOS table.
            var iconsdictionary = Device.RuntimePlatform == "Android" ? androidIconsDictionary : iosIconsDictionary;

            // A null codename makes TryGetValue throw ArgumentNullException.
            if (!iconsdictionary.TryGetValue(mainPageCodename, out var iconPath))
            {
                // An unknown codename falls back to the value of the first entry the dictionary
                // enumerates. If the table were empty, this would return null.
                iconPath = iconsdictionary.FirstOrDefault().Value;
            }

            return iconPath;
        }
    }
}
