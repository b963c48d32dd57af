using AndroidX.MediaRouter.App;

namespace VellaTix.Sdk.Lib.Droid.Services
{
    /// <summary>
    /// Chromecast on Android: whether casting is available and the native cast button.
    /// </summary>
    public interface IDroidChromecastService
    {
        bool IsChromecastFeatureAvailable { get; }

        MediaRouteButton CreateMediaRouteButton();
    }
}
