/*
 * Registers the Android services with Autofac under the interfaces the shared code resolves, and
 * the player state configurations under string keys. SingleInstance services are shared app-wide,
 * InstancePerLifetimeScope ones are made once per scope, and the unmarked player states are built
 * anew on each resolve.
 */
using Autofac;
using Dordenor.Modules.Mobile.AppStart;
using VellaTix.Sdk.Abstractions.Data;
using VellaTix.Sdk.Abstractions.Services;
using VellaTix.Sdk.Lib.Droid.Infrastructure;
using VellaTix.Sdk.Lib.Droid.PlayerStatesConfigurations;
using VellaTix.Sdk.Lib.Droid.Services;
using VellaTix.Sdk.Lib.Droid.Services.Implementations;
using VellaTix.Sdk.Portable.Infrastructure;
using VellaTix.Sdk.Portable.Services;

namespace VellaTix.Sdk.Lib.Droid.AppStart
{
    /// <summary>
    /// Registers the Android implementations of the VellaTix SDK services.
    /// </summary>
    public class CalleLinLibDroidModule : StartupModule
    {
        public override string ModuleName => "CalleLinLibDroid";

        protected override void RegisterServices(ContainerBuilder builder)
        {
            // Calls the base first so its registrations come earlier; in Autofac the last
            // registration for an interface is the default one.
            base.RegisterServices(builder);

            // The device's data is read when the device info is first resolved, so the start's bootstrap call sees it.
            builder.RegisterType<DroidDeviceInfo>().As<IDeviceInfo>().As<IDroidDrmDeviceInfo>().SingleInstance().OnActivated(e => e.Instance.Initialize());
            builder.RegisterType<DroidToastService>().As<IToastService>().SingleInstance();
            builder.RegisterType<DroidStatusBarService>().As<IStatusBarService>().InstancePerLifetimeScope();
            // One instance per scope serves both ISystemService interfaces.
            builder.RegisterType<DroidSystemService>().As<ISystemService>().As<Dordenor.Sdk.Abstractions.Services.ISystemService>().InstancePerLifetimeScope();
            builder.RegisterType<DroidScreenDimensionsService>().As<IScreenDimensionsService>().InstancePerLifetimeScope();
            builder.RegisterType<DroidMetricsService>().As<IMetricsService>().SingleInstance();
            builder.RegisterType<DroidSqLiteService>().As<ISqLiteService>().InstancePerLifetimeScope();
            builder.RegisterType<DroidShareAssetService>().As<IShareAssetService>().InstancePerLifetimeScope();
            builder.RegisterType<DroidRestartAppService>().As<IRestartAppService>().InstancePerLifetimeScope();
            builder.RegisterType<DroidAlertDialogProvider>().As<IDroidAlertDialogProvider>().InstancePerLifetimeScope();
            // SingleInstance, so the session listener its constructor adds is registered once and
            // both interfaces see the same cast session.
            builder.RegisterType<DroidChromecastService>().As<IDroidChromecastService>().As<VellaTix.Sdk.Portable.Services.IChromecastSessionService>().SingleInstance();
            builder.RegisterType<AndroidLoggerProvider>().As<ILoggerProvider>().SingleInstance();

            // The player states, keyed by the state names they lead to.
            builder.RegisterType<PlayerWindowStateConfiguration>().Keyed<IPlayerStateConfiguration>("Window");
            // No lifetime is given, so each resolve builds a new configuration and its constructor
            // reads the measurements again.
            builder.RegisterType<PlayerFullscreenStateConfiguration>().Keyed<IPlayerStateConfiguration>("Fullscreen");
            // The window configuration's Swipe entry names "Floating", so this key must stay equal
            // to that text or resolving by that name finds nothing.
            builder.RegisterType<PlayerFloatingStateConfiguration>().Keyed<IPlayerStateConfiguration>("Floating");
            builder.RegisterType<PlayerFloatingHiddenLeftStateConfiguration>().Keyed<IPlayerStateConfiguration>("FloatingHiddenLeft");
            builder.RegisterType<PlayerFloatingHiddenRightStateConfiguration>().Keyed<IPlayerStateConfiguration>("FloatingHiddenRight");
        }
    }
}
