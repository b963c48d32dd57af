/*
 * Renders the shared Chromecast control on Android as a media route button, but only when the
 * Chromecast service reports the feature as available; otherwise no native control is set. A
 * lifetime scope is opened from the app container on the first element change and kept until the
 * renderer is disposed. The service is resolved from that scope once and reused.
 */
using Autofac;
using VellaTix.Sdk.Lib.Droid.Services;
using Dordenor.Sdk.Portable.Infrastructure;
using VellaTix.Sdk.XF.Controls;
using Xamarin.Forms.Platform.Android;
using MediaRouterApp = AndroidX.MediaRouter.App;
using Xamarin.Forms;
using VellaTix.Sdk.XF.Droid.Controls;

[assembly: ExportRenderer(typeof(ChromecastControl), typeof(ChromecastControlRenderer))]

namespace VellaTix.Sdk.XF.Droid.Controls
{
    public class ChromecastControlRenderer : ViewRenderer<ChromecastControl, MediaRouterApp.MediaRouteButton>
    {
        protected ILifetimeScope scope;
        protected IDroidChromecastService droidChromecastService;

        protected override void OnElementChanged(ElementChangedEventArgs<ChromecastControl> e)
        {
            base.OnElementChanged(e);

            // The scope is opened only once per renderer, so repeated element changes reuse it
            // rather than opening new ones.
            if (scope == null)
            {
                scope = AppContainer.Container.BeginLifetimeScope();
            }

            // The button is created only when no native control exists yet, so a later element
            // change keeps the existing button.
            if (Control == null)
            {
                if (droidChromecastService == null)
                {
                    droidChromecastService = scope.Resolve<IDroidChromecastService>();
                }
                if (droidChromecastService.IsChromecastFeatureAvailable)
                {
                    SetNativeControl(droidChromecastService.CreateMediaRouteButton());
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (scope != null)
            {
                scope.Dispose();
                // Nulling the field makes a second Dispose call skip the scope.
                scope = null;
            }

            base.Dispose(disposing);
        }
    }
}
