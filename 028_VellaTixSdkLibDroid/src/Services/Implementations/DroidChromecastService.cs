using AndroidX.MediaRouter.App;
using VellaTix.Sdk.Lib.Droid.Infrastructure;
using Application = Android.App.Application;
using Platform = Xamarin.Essentials.Platform;

namespace VellaTix.Sdk.Lib.Droid.Services.Implementations
{
    /// <summary>
    /// Casting is available when the application names a cast receiver (<see cref="IChromecastApp"/>).
    /// </summary>
    public class DroidChromecastService : IDroidChromecastService
    {
        public bool IsChromecastFeatureAvailable => !string.IsNullOrEmpty((Application.Context as IChromecastApp)?.CastAppId);

        public MediaRouteButton CreateMediaRouteButton()
        {
            return new MediaRouteButton(Platform.CurrentActivity);
        }
    }
}
