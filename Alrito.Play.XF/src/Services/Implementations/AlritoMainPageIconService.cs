/*
 * Maps a main page codename to a PNG icon file name, picking the Android or iOS table by the
 * running platform. Both tables hold the same three file names.
 */
namespace Alrito.Play.XF.Services.Implementations
{
    using VellaTix.Sdk.XF.Services;
    using System.Collections.Generic;
    using System.Linq;
    using Xamarin.Forms;

    public class AlritoMainPageIconService : IMainPagePngIconService
    {
        private readonly Dictionary<string, string> iosIconsDictionary = new Dictionary<string, string>
        {
            [homePage] = "VELROREN_icon_home.png",
            [programsPage] = "VELROREN_icon_playlist.png",
            [myzonePage] = "VELROREN_icon_star.png"
        };

        private readonly Dictionary<string, string> androidIconsDictionary = new Dictionary<string, string>
        {
            [homePage] = "VELROREN_icon_home.png",
            [programsPage] = "VELROREN_icon_playlist.png",
            [myzonePage] = "VELROREN_icon_star.png"
        };

        private const string homePage = "home";

        private const string programsPage = "programs";

        private const string myzonePage = "myzone";

        public string GetIconPath(string mainPageCodename)
        {
            // Every platform other than Android, not only iOS, gets the iOS table.
            var iconsDictionary = Device.RuntimePlatform == Device.Android ? androidIconsDictionary : iosIconsDictionary;

            // A null codename makes TryGetValue throw an ArgumentNullException.
            if (!iconsDictionary.TryGetValue(mainPageCodename, out var iconPath))
            {
                // An unknown codename gets the value of whichever entry the dictionary enumerates
                // first, so it still receives an icon rather than null.
                iconPath = iconsDictionary.FirstOrDefault().Value;
            }

            return iconPath;
        }
    }
}
