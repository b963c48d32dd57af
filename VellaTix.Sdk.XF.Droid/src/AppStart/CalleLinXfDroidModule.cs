/*
 * Registers the Android Forms implementations in the Autofac container, after the base module's
 * registrations. Most services are single instances for the whole app. The snackbar and the native
 * player parts are one per lifetime scope, so each player scope gets its own player logic, layer
 * container and layer provider. The player logic, the keyboard service and the measurements
 * provider are each registered under two interfaces, so both interfaces resolve to the same
 * instance within its lifetime.
 */
using Autofac;
using Dordenor.Modules.Mobile.AppStart;
using VellaTix.Sdk.Abstractions.Services;
using VellaTix.Sdk.Lib.Droid.Services;
using VellaTix.Sdk.XF.Droid.Services;
using VellaTix.Sdk.XF.Droid.Services.Implementations;
using VellaTix.Sdk.Abstractions.Infrastructure;
using VellaTix.Sdk.XF.Services;

namespace VellaTix.Sdk.XF.Droid.AppStart
{
    /// <summary>
    /// Registers the Android implementations of the VellaTix Forms services (the renderers are
    /// exported by the assembly's ExportRenderer attributes).
    /// </summary>
    public class CalleLinXfDroidModule : StartupModule
    {
        public override string ModuleName => "CalleLinXfDroid";

        protected override void RegisterServices(ContainerBuilder builder)
        {
            // Base registrations go first; by default Autofac resolves the last registration of a
            // service, so the entries below take precedence over the base ones for the same
            // interfaces.
            base.RegisterServices(builder);

            builder.RegisterType<DroidAlertService>().As<IAlertService>().SingleInstance();
            builder.RegisterType<DroidScreenService>().As<IScreenService>().SingleInstance();
            builder.RegisterType<DroidContextMenuService>().As<VellaTix.Sdk.XF.Services.IContextMenuService>().SingleInstance();
            builder.RegisterType<DroidSnackbarService>().As<ISnackbarService>().InstancePerLifetimeScope();
            builder.RegisterType<PlayerDroidPictureInPictureService>().As<IPictureInPictureService>().SingleInstance();
            builder.RegisterType<DroidMediaPlaybackForegroundService>().As<IDroidMediaPlaybackForegroundService>().SingleInstance();
            // A single keyboard instance serves both the VellaTix and the Dordenor interface, so
            // events raised through one are seen by subscribers of the other.
            builder.RegisterType<DroidKeyboardService>().As<IKeyboardService>().As<Dordenor.Sdk.Abstractions.Services.IKeyboardService>().SingleInstance();
            builder.RegisterType<DroidBottomBarAppearanceService>().As<IDroidBottomBarAppearanceService>().SingleInstance();
            // The native player of a player scope: ExoPlayer, its container and layers.
            builder.RegisterType<Player.DroidPlayerLogic>().As<IPlayerLogic>().As<IPlayerStreamLayer>().InstancePerLifetimeScope();
            builder.RegisterType<Player.DroidPlayerLayerContainer>().As<IPlayerLayerContainer>().InstancePerLifetimeScope();
            builder.RegisterType<Player.DroidPlayerLayerProvider>().As<IPlayerLayerProvider>().InstancePerLifetimeScope();
            // One measurements instance serves both the Forms measurements and the player
            // calculator.
            builder.RegisterType<Player.DroidDeviceMeasurementsProvider>().As<IDeviceXFMeasurementsProvider>().As<IPlayerMeasurementsCalculator>().SingleInstance();
            // The formats ExoPlayer plays here: DASH with Widevine, else HLS.
            builder.RegisterInstance(new VellaTix.Sdk.Abstractions.Data.DrmDescription(VellaTix.Sdk.Abstractions.Contracts.Messages.DrmSystemType.Widevine,
                VellaTix.Sdk.Abstractions.Contracts.Messages.MediaFileFormatType.MpegDash, VellaTix.Sdk.Abstractions.Contracts.Messages.MediaFileFormatType.HLS));
        }
    }
}
