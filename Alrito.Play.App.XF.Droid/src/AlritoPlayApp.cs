/*
 * Hosts the Xamarin.Forms app for Android. The constructor shows a loading page at once, and
 * OnStart does the slow setup afterwards: it configures the engine with the app settings and a
 * fixed list of modules, then checks the device through a lifetime scope. On a rooted device only
 * a blocking page is shown; otherwise the bootstrap starts the app and the loaded event is raised.
 * LoadResources builds the theme from the dark palette, brand colors and the local color
 * overrides, and then applies XAML style overrides on top.
 */
using System;
using Autofac;
using Alrito.Play.App.XF.Droid.AppStart;
using Alrito.Play.Portable;
using Alrito.Play.Portable.AppStart;
using Alrito.Play.XF;
using Alrito.Play.XF.AppStart;
using Alrito.Play.XF.Pages;
using Alrito.Play.XF.Resources;
using VellaTix.Sdk.Lib.Droid.AppStart;
using VellaTix.Sdk.Portable.AppStart;
using VellaTix.Sdk.XF.AppStart;
using VellaTix.Sdk.XF.Droid.AppStart;
using VellaTix.Sdk.XF.Helpers;
using VellaTix.Sdk.XF.Resources;
using Dordenor.Modules.Mobile.AppStart;
using Dordenor.Sdk.App.XF.DroidStart;
using Dordenor.Sdk.Lib.Droid.AppStart;
using Dordenor.Sdk.Portable.AppStart;
using Dordenor.Sdk.Portable.Infrastructure;
using Dordenor.Sdk.XF;
using Dordenor.Sdk.XF.AppStart;
using Belberel.Sdk.Portable.AppStart;
using Belberel.Social.Azure.XF.AppStart;
using Xamarin.Forms;

using ColorsHelper = VellaTix.Sdk.XF.Helpers.ColorsHelper;

namespace Alrito.Play.App.XF.Droid
{
    public class AlritoPlayApp : VellaTix.Sdk.XF.CalleLinXfApp
    {
        public AlritoPlayApp()
        {
            // Placeholder page, replaced later in OnStart by either the rooted-device page or
            // whatever StartAppAsync sets.
            MainPage = new LoadingAndroidPage();
        }

        protected override async void OnStart()
        {
            var bootstrap = new BootstrapXF(this);
            await bootstrap.ConfigureEngineAsync(new AlritoPlayAppSettings(),
                new DordenorSdkPortableModule(), new DordenorSdkLibDroidModule(), new DordenorSdkXfModule(), new DordenorSdkXfDroidModule(),
                new CalleLinPortableModule(), new BelberelSdkPortableModule(), new CalleLinLibDroidModule(), new CalleLinXfModule(), new CalleLinXfDroidModule(),
                new AlritoPlayPortableModule(), new AlritoPlayXfModule(), new AlritoDroidModule(), new BelberelSocialAzureXfModule()
            );

            // Resolution happens only after ConfigureEngineAsync has finished, and the scope is
            // disposed once startup finishes.
            using (var scope = AppContainer.Container.BeginLifetimeScope())
            {
                var deviceInfo = scope.Resolve<Dordenor.Sdk.Abstractions.Services.IDeviceInfo>();
                // A rooted device stops here: StartAppAsync and RaiseAppLoadedAsync are never
                // called, so the app does not start past this page.
                if (deviceInfo.IsRooted)
                    MainPage = new AlritoIsRootedPage();
                else
                {
                    await bootstrap.StartAppAsync();
                    await RaiseAppLoadedAsync();
                }
            }
        }

        public static ColorsDictionary CustomColors
        {
            get
            {
                // A new dictionary is built on every get, so changes a caller makes to it do not
                // carry over to other reads.
                return new ColorsDictionary
                {
                    ["ColorBg"] = Color.FromHex("#000"),
                    ["ColorBgDark"] = Color.FromHex("#000"),
                    ["ColorCardsBg"] = Color.FromHex("#121212")
                };
            }
        }

        public override void LoadResources()
        {
            var visionColorsHelper = new ColorsHelper();

            var themesDic = visionColorsHelper.GetColorsDictionary(VellaTix.Sdk.XF.Resources.Colors.ThemeColors.DarkTheme, VellaTix.Sdk.XF.Resources.Colors.BrandColors.AlritoPlay, CustomColors);
            var appTheme = new AppTheme(themesDic);

            // The app theme is passed both directly and inside the style, so both draw on the same
            // color set.
            LoadResourcesInternal(
                appTheme,
                new AlritoPlayStyle(appTheme)
            );

            // Runs after LoadResourcesInternal; assigning through the indexer replaces an existing
            // key instead of failing on duplicates, so these values take precedence.
            var res = new XamlStyleOverides();
            foreach (var item in res)
                Application.Current.Resources[item.Key] = item.Value;
        }
    }
}
