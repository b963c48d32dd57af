/*
 * Xamarin.Forms application that shows a loading page at once and builds everything else when the
 * app starts. OnStart configures the engine with the app settings and an ordered list of startup
 * modules, then loads theme resources, starts the app and finally awaits RaiseAppLoadedAsync. Each
 * step is awaited in turn, so resources load only after configuration finishes and the loaded
 * notice follows startup.
 */
using Xamarin.Forms;
using Dordenor.Sdk.Portable;
using Dordenor.Sdk.Portable.AppStart;
using Dordenor.Sdk.XF.AppStart;
using Belberel.Sdk.Portable.AppStart;
using Belberel.Sdk.XF;
using Belberel.Sdk.XF.AppStart;
using Belberel.Sdk.XF.Droid;
using Belberel.Sdk.XF.Droid.AppStart;
using Belberel.Sdk.Lib.Droid.AppStart;
using VellaTix.Sdk.XF.Resources;
using VellaTix.Sdk.XF.Resources.Colors;
using Velrazo.Mobile.AppStart;
using Velrazo.Mobile.Pages;
using Dordenor.Sdk.Lib.Droid.AppStart;
using Dordenor.Sdk.Abstractions.Data;
using Dordenor.Sdk.App.XF.DroidStart;
using Dordenor.Modules.Mobile.AppStart;
using VellaTix.Sdk.Portable.AppStart;
using VellaTix.Sdk.XF.AppStart;
using VellaTix.Sdk.XF.Droid.AppStart;
using VellaTix.Sdk.XF.Helpers;
using VellaTix.Sdk.XF;

namespace Velrazo.Mobile.Droid
{
    public class VelrazoApp : CalleLinXfApp
    {
        public VelrazoApp() : base()
        {
            // Placeholder page that stays visible until the asynchronous startup in OnStart
            // finishes.
            MainPage = new LoadingAndroidPage();
        }

        protected override async void OnStart()
        {
            BootstrapXF bootstrap = new BootstrapXF(this);

            // Modules are grouped by SDK, each going from portable through platform-specific
            // layers, with the app's own module last.
            await bootstrap.ConfigureEngineAsync((AppSettings)new VelrazoAppSettings(), new IStartupModule[]
            {
                new DordenorSdkPortableModule(),
                new DordenorSdkLibDroidModule(),
                new DordenorSdkXfModule(),
                new DordenorSdkXfDroidModule(),

                new BelberelSdkPortableModule(),
                new BelberelSdkLibDroidModule(),
                new BelberelSdkXfModule(),
                new BelberelSdkXfDroidModule(),

                new CalleLinPortableModule(),
                new CalleLinXfModule(),
                new CalleLinXfDroidModule(),

                new VelrazoModule()
            });

            LoadResources();

            await bootstrap.StartAppAsync();
            await RaiseAppLoadedAsync();
        }

        public override void LoadResources()
        {
            // Fixed light theme with the light blue-pink brand palette; the same theme object
            // feeds the style, so both share one colour dictionary.
            var _CurrentTheme = new AppTheme(new ColorsHelper()
                .GetColorsDictionary(ThemeColors.LightTheme, BrandColors.LightBluePink));

            LoadResourcesInternal(
                _CurrentTheme,
                new VellaTixStyle(_CurrentTheme));
        }
    }
}
