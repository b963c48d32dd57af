/*
 * Maps a main page codename to an icon path string.
 */
namespace VellaTix.Sdk.XF.Services
{
    public interface IMainPagePngIconService
    {
        string GetIconPath(string mainPageCodename);
    }
}
