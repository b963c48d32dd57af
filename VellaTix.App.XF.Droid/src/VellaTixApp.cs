/*
 * Xamarin.Forms application for Android that shows a loading page first. It builds its engine by
 * passing settings and all SDK, app and plugin modules to the bootstrap in one awaited call. It
 * then registers resources built from a VellaTix 2020 color set, which the app theme and the style
 * share.
 */
using Dordenor.Modules.Mobile;
using VellaTix.Portable;
using VellaTix.Portable.AppStart;
using VellaTix.Sdk.Abstractions.Data;
using VellaTix.Sdk.Lib.Droid;
using VellaTix.Sdk.Lib.Droid.AppStart;
using VellaTix.Sdk.Portable.AppStart;
using VellaTix.Sdk.XF;
using VellaTix.Sdk.XF.AppStart;
using VellaTix.Sdk.XF.Droid.AppStart;
using VellaTix.Sdk.XF.Helpers;
using VellaTix.Sdk.XF.Pages;
using VellaTix.Sdk.XF.Resources;
using VellaTix.Sdk.XF.Resources.Colors;
using VellaTix.XF.AppStart;
using VellaTix.App.XF.Droid.AppStart;
using Dordenor.Player.Plugins.Ads.Droid.AppStart;
using Belberel.Social.Facebook.XF.Droid.AppStart;
using Belberel.Social.XF.AppStart;
using Xamarin.Forms;
using System.Threading.Tasks;
using System;
using Belberel.Sdk.Portable.AppStart;
using Dordenor.Sdk.App.XF.DroidStart;
using Dordenor.Sdk.Lib.Droid.AppStart;
using Dordenor.Sdk.Portable.AppStart;
using DordenorSdkXfModule = Dordenor.Sdk.XF.AppStart.DordenorSdkXfModule;
using BootstrapXF = Dordenor.Sdk.XF.AppStart.BootstrapXF;

namespace VellaTix.App.XF.Droid
{
    public class VellaTixApp : CalleLinXfApp
    {
        public VellaTixApp()
        {
            // Sets a loading page as the main page as soon as the app object is created.
            MainPage = new LoadingAndroidPage();
        }

        protected override async Task<IBootstrapXF> LoadBootstrapAsync()
        {
            // The bootstrap is tied to this app instance. Its engine setup below gets its own new
            // VellaTixAppSettings, separate from the one MainApplication passes to its base.
            IBootstrapXF boostrap = new BootstrapXF(this);

            // Every module is handed to one engine setup call, and the bootstrap is only returned
            // after that setup has finished. The bootstrapper is the Dordenor one, so the SDK's
            // Dordenor and Belberel modules come first, as in the other apps' starts.
            await boostrap.ConfigureEngineAsync
            (
                new VellaTixAppSettings(),
                new DordenorSdkPortableModule(),
                new DordenorSdkLibDroidModule(),
                new DordenorSdkXfModule(),
                new DordenorSdkXfDroidModule(),
                new CalleLinPortableModule(),
                new BelberelSdkPortableModule(),
                new CalleLinLibDroidModule(),
                new CalleLinXfModule(),
                new CalleLinXfDroidModule(),
                new VellaTixPortableModule(),
                new VellaTixXfModule(),
                new VellaTixXfDroidModule(),
                new BelberelSocialXfModule(),
                new BelberelSocialFacebookXfDroidModule(),
                new DordenorPlayerPluginsAdsDroidModule()
            );

            return boostrap;
        }

        /// <summary>
        /// Registers the app's theme and style resources through the base class's internal loader.
        /// </summary>
        public override void LoadResources()
        {
            // Builds one color dictionary from the VellaTix 2020 theme colors and the VellaTix
            // 2020 brand colors.
            var colors = new ColorsHelper().GetColorsDictionary(ThemeColors.VellaTix2020Theme,
                BrandColors.VellaTix2020);

            var appTheme = new AppTheme(colors);

            // The same AppTheme goes both directly to the base and into VellaTixStyle, so the
            // style works from the same colors the theme holds.
            base.LoadResourcesInternal(appTheme, new VellaTixStyle(appTheme));
        }
    }
}
