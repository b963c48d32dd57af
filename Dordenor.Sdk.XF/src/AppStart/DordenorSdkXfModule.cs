/*
 * Autofac startup module that adds the Xamarin.Forms SDK's navigation, page and platform-state
 * services on top of the base StartupModule's registrations. The navigation parts and the scroll
 * and state helpers get one instance per lifetime scope. The navigation service, page managers,
 * tracker and cache are single instances for the whole container.
 */
namespace Dordenor.Sdk.XF.AppStart
{
    using Autofac;
    using Dordenor.Modules.Mobile.AppStart;
    using Dordenor.Sdk.Abstractions.Services;
    using VellaTix.Sdk.XF.Navigation;
    using VellaTix.Sdk.XF.Services;
    using VellaTix.Sdk.XF.Services.Implementations;

    public class DordenorSdkXfModule: StartupModule
    {
        public override string ModuleName => "DordenorSdkXf";

        protected override void RegisterServices(ContainerBuilder builder)
        {
            // Base registrations come first; in Autofac a later registration for the same service
            // becomes the default over an earlier one.
            base.RegisterServices(builder);

            _ = builder.RegisterType<NavigationModals>()
                    .As<INavigationModals>()
                    .InstancePerLifetimeScope();

            _ = builder.RegisterType<NavigationPages>()
                    .As<INavigationPages>()
                    .InstancePerLifetimeScope();

            _ = builder.RegisterType<NavigationPopups>()
                    .As<INavigationPopups>()
                    .InstancePerLifetimeScope();

            _ = builder.RegisterType<NavigationService>()
                    .As<INavigationService>()
                    .SingleInstance();

            _ = builder.RegisterType<OneSignalService>()
                .As<IOneSignalService>()
                .SingleInstance();

            _ = builder.RegisterType<PageNamesManager>()
                .As<IPageNamesManager>()
                .SingleInstance();

            _ = builder.RegisterType<PageCacheProvider>()
                .As<IPageCacheProvider>()
                .SingleInstance();

            _ = builder.RegisterType<PageTrackerService>()
                .As<IPageTrackerService>()
                .SingleInstance();

            // One registration exposed as two services, so both interfaces resolve the same single
            // PagesManager instance.
            _ = builder.RegisterType<PagesManager>()
                .As<IPagesManager>()
                .As<IInternalPagesManager>()
                .SingleInstance();

            _ = builder.RegisterType<ScrollPositionSaver>()
                    .As<IScrollPositionSaver>()
                    .InstancePerLifetimeScope();

            _ = builder.RegisterType<StatePlatformManagerXf>()
                    .As<IStatePlatformManager>()
                    .InstancePerLifetimeScope();
        }
    }
}
