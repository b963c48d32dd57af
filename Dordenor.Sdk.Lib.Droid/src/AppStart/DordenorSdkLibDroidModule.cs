using Autofac;
using Dordenor.Modules.Mobile.AppStart;
using Dordenor.Sdk.Abstractions.Services;
using Dordenor.Sdk.Lib.Droid.Services;
using Dordenor.Sdk.Lib.Droid.Services.Implementations;
using Dordenor.Sdk.Portable.Services;

namespace Dordenor.Sdk.Lib.Droid.AppStart
{
    /// <summary>
    /// Registers the Android implementations of the Dordenor SDK services. The restart service
    /// needs the app's splash activity, so the app's own module registers it (DroidRestartAppService
    /// with that activity type).
    /// </summary>
    public class DordenorSdkLibDroidModule : StartupModule
    {
        public override string ModuleName => "DordenorSdkLibDroid";

        protected override void RegisterServices(ContainerBuilder builder)
        {
            base.RegisterServices(builder);

            builder.RegisterType<DroidDeviceInfo>().As<IDeviceInfo>().As<IDroidDrmDeviceInfo>().SingleInstance();
            builder.RegisterType<DroidAlertService>().As<IAlertService>().SingleInstance();
            builder.RegisterType<DroidAnalyticsService>().As<IAnalyticsService>().As<VellaTix.Sdk.Abstractions.Services.IAnalyticsService>().InstancePerLifetimeScope();
            builder.RegisterType<DroidDevicePlatform>().As<IDevicePlatform>().InstancePerLifetimeScope();
            builder.RegisterType<DroidMetricsService>().As<VellaTix.Sdk.Lib.Droid.Services.IMetricsService>().SingleInstance();
            builder.RegisterType<DroidScreenDimensionsService>().As<IScreenDimensionsService>().InstancePerLifetimeScope();
            builder.RegisterType<DroidSqLiteService>().As<ISqLiteService>().InstancePerLifetimeScope();
            builder.RegisterType<DroidUtilsService>().As<IDroidUtilsService>().SingleInstance();
            builder.RegisterType<DroidUnknownErrorManager>().As<IUnknownErrorManager>().InstancePerDependency();
            // One handler for each HTTP client (a handler takes no settings after its first request), held by that client, not the scope.
            builder.RegisterType<DroidCustomClientHandler>().As<System.Net.Http.HttpClientHandler>().InstancePerDependency().ExternallyOwned();
        }
    }
}
