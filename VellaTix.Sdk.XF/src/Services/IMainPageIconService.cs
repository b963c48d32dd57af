/*
 * Maps a main page codename to a FontImageSource icon.
 */
using Xamarin.Forms;
namespace VellaTix.Sdk.XF.Services
{
    public interface IMainPageIconService
    {
        FontImageSource GetFontIconSource(string mainPageCodename);
    }
}
