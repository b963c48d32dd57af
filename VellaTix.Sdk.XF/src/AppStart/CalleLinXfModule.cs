/*
 * Configures the SDK's Autofac container. RegisterServices maps services, navigation pieces,
 * player controllers, injectable views and view models onto their interfaces or keys. The phone
 * and tablet methods add device-specific player events under shared string keys. Each method calls
 * its base first, so where the base registers the same service, the registration here is what a
 * plain resolve returns. SingleInstance types are shared by the whole container, and the rest get
 * one instance per lifetime scope. The constructor sets the static right-to-left layout flag as
 * soon as the module object is created.
 */
using Autofac;
using Dordenor.Modules.Mobile.AppStart;
using VellaTix.Sdk.Abstractions.AppStart;
using VellaTix.Sdk.Abstractions.Data;
using VellaTix.Sdk.Abstractions.Infrastructure;
using VellaTix.Sdk.Abstractions.LiveData;
using VellaTix.Sdk.Abstractions.Models;
using VellaTix.Sdk.Abstractions.Services;
using VellaTix.Sdk.XF.Controllers;
using VellaTix.Sdk.Portable.Infrastructure;
using VellaTix.Sdk.XF.Infrastructure;
using VellaTix.Sdk.Portable.Services;
using VellaTix.Sdk.Portable.Services.Implementations;
using VellaTix.Sdk.Portable.Utils;
using VellaTix.Sdk.XF.Services;
using VellaTix.Sdk.XF.Controls;
using VellaTix.Sdk.XF.Controls.AssetPage;
using VellaTix.Sdk.XF.Controls.LandingPage;
using VellaTix.Sdk.XF.Navigation;
using VellaTix.Sdk.XF.Pages;
using VellaTix.Sdk.XF.Services.Implementations;
using VellaTix.Sdk.XF.ViewModels;
using VellaTix.Sdk.XF.Utils;
using VellaTix.Sdk.XF.XamlInjector;
using Belberel.Social.Abstractions.Services;
using Xamarin.Forms;
using VellaTix.Sdk.XF.PlayerEventActions;

namespace VellaTix.Sdk.XF.AppStart
{
    /// <summary>
    /// Its three Register overrides only add registrations to the builder passed in and resolve
    /// nothing themselves, so the order of lines matters only where two registrations target the
    /// same service or key.
    /// </summary>
    public class CalleLinXfModule : StartupModule
    {
        public CalleLinXfModule()
        {
            // Runs before any of this module's registrations can be made, and stores in a static
            // flag whether the device flow direction is right-to-left; this is the only line in
            // the module that sets it.
            LayoutFlowDirection.IsRTL = DirectionUtil.FlowDirection == FlowDirection.RightToLeft;
        }

        /// <summary>
        /// The fixed name this module reports through the StartupModule override.
        /// </summary>
        public override string ModuleName => "CalleLinXf";

        /// <summary>
        /// Registrations not tied to phone or tablet; the phone and tablet overrides below add only
        /// player events on top of these.
        /// </summary>
        protected override void RegisterServices(ContainerBuilder builder)
        {
            // Base registrations go in first, so a service the base also registers as a default is
            // overridden here for plain resolves.
            base.RegisterServices(builder);

            // Most services below follow the same pattern: one interface and a new instance per
            // lifetime scope; only the lines marked SingleInstance share one object
            // container-wide.
            builder.RegisterType<AccountViewsService>().As<IAccountViewsService>().InstancePerLifetimeScope();
            // The pages' toolbar search icon (favourites, catalogue, recordings...) names the search command "SearchCommand".
            builder.RegisterType<Commands.TapSearchCommand>().Named<System.Windows.Input.ICommand>("SearchCommand").InstancePerLifetimeScope();
            builder.RegisterType<PurchaseCommandHandler>().As<IPurchaseCommandHandler>().InstancePerLifetimeScope();
            // Registered only under the integer key 10900, not as a plain
            // IAuthConcreteErrorHandler, so a consumer must look it up by key (for example through
            // IIndex or ResolveKeyed), and a key with no registration finds no handler.
            builder.RegisterType<AdditionalInfoRequiredErrorHandler>()
                .Keyed<IAuthConcreteErrorHandler>(10900)
                .InstancePerLifetimeScope();
            builder.RegisterType<AlertOnDevicesLimitExceededHandler>().As<IAlertOnDevicesLimitExceededHandler>().InstancePerLifetimeScope();
            builder.RegisterType<AssetControllerProvider>().As<IAssetControllerProvider>().InstancePerLifetimeScope();
            builder.RegisterType<AssetNavigationService>().As<IAssetNavigationService>().InstancePerLifetimeScope();
            builder.RegisterType<AssetToolbarItemsManager>().As<IAssetToolbarItemsManager>().InstancePerLifetimeScope();
            builder.RegisterType<BannerLayoutTemplateMapper>().As<IBannerLayoutTemplateMapper>().InstancePerLifetimeScope();
            builder.RegisterType<ChannelsListFilter>().As<IChannelsListFilter>().InstancePerLifetimeScope();
            // TV guide state per guide screen (resolved by type by the TV guide view models).
            builder.RegisterType<VellaTix.Sdk.Portable.Repositories.TvGuideByChannelsRepository>().AsSelf().InstancePerLifetimeScope();
            // Like the line above, the by-hours and mini repositories are registered AsSelf only,
            // so consumers depend on the concrete class, and each type gets its own instance per
            // scope.
            builder.RegisterType<VellaTix.Sdk.Portable.Repositories.TvGuideByHoursRepository>().AsSelf().InstancePerLifetimeScope();
            builder.RegisterType<VellaTix.Sdk.Portable.Repositories.MiniTvGuideByChannelsRepository>().AsSelf().InstancePerLifetimeScope();
            builder.RegisterType<VellaTix.Sdk.Portable.Repositories.MiniTvGuideByHoursRepository>().AsSelf().InstancePerLifetimeScope();
            // Singleton, so one Chromecast service serves every page and player scope for the life
            // of the container.
            builder.RegisterType<ChromecastServiceV2>().As<IChromecastService>().SingleInstance();
            builder.RegisterType<DefaultEarlyTilePoolDefinition>().As<IDefaultEarlyTilePoolDefiniton>().InstancePerLifetimeScope();
            builder.RegisterType<ExternalLinksService>().As<IExternalLinksService>().InstancePerLifetimeScope();
            builder.RegisterType<DeepLinkNavigationService>().As<IDeepLinkNavigationService>().InstancePerLifetimeScope();
            // Keyed by the string "DefaultPageConfig" and shared container-wide; with no plain
            // As<IPagesConfig>, a constructor asking just for IPagesConfig does not get this type
            // from this line.
            builder.RegisterType<DefaultPagesConfig>().Keyed<IPagesConfig>("DefaultPageConfig").SingleInstance();
            builder.RegisterType<DevicesService>().As<IDevicesService>().InstancePerLifetimeScope();
            // The app-rating database provider and the geolocation updater below are
            // container-wide singletons.
            builder.RegisterType<AppRatingDatabaseProvider>().As<IAppRatingDatabaseProvider>().SingleInstance();
            builder.RegisterType<GeolocationOperationsUpdater>().As<IGeolocationOperationsUpdater>().SingleInstance();
            // Single instance behind the closed generic
            // IViewsConfigurationManager<IViewDefinition>; only that exact type argument resolves
            // to it.
            builder.RegisterType<FormsPagesConfigurationManager>().As<IViewsConfigurationManager<IViewDefinition>>().SingleInstance();
            builder.RegisterType<TalladexPlayerCatchupService>().As<IPlayerCatchupService>().InstancePerLifetimeScope();
            // Registered as the PlayerConfig class rather than an interface, so anything resolving
            // PlayerConfig receives a TalladexPlayerConfig, new in each scope.
            builder.RegisterType<TalladexPlayerConfig>().As<PlayerConfig>().InstancePerLifetimeScope();
            // The player controller serves as IPlayerService per lifetime scope, so two scopes
            // each get their own controller.
            builder.RegisterType<TalladexPlayerController>().As<IPlayerService>().InstancePerLifetimeScope();
            builder.RegisterType<TalladexPlayerLayerConfiguration>().As<IPlayerLayerConfiguration>().InstancePerLifetimeScope();
            builder.RegisterType<TalladexRecordingErrorManager>().As<IRecordingErrorManager>().InstancePerLifetimeScope();
            builder.RegisterType<TalladexScrollPositionSaver>().As<IScrollPositionSaver>().InstancePerLifetimeScope();
            // One registration under the services of both generations. IStartActions and IBootstrapData therefore
            // resolve to the same single instance; the bootstrapper (BootstrapXF) resolves the Dordenor ones.
            builder.RegisterType<TalladexStartActions>().As<IStartActions>().As<IBootstrapData>()
                .As<Dordenor.Sdk.Abstractions.AppStart.IStartActions>().As<Dordenor.Sdk.Abstractions.AppStart.IBootstrapData>().SingleInstance();
            builder.RegisterType<TalladexStartupPagesManager>().As<IStartupPagesManager>().InstancePerLifetimeScope();
            // The SDK's start configuration (SDK switches, pages of the tabs) over the Dordenor one; an app's module may register its own.
            builder.RegisterType<TalladexBootstrapConfigurationManager>().As<IBootstrapConfigurationManager>()
                .As<Dordenor.Sdk.Abstractions.Services.IBootstrapConfigurationManager>().InstancePerLifetimeScope();
            builder.RegisterType<BelberelPushRegistration>().As<IBelberelPushRegistration>().InstancePerLifetimeScope();
            builder.RegisterType<IpRestrictionApiService>().As<IIpRestrictionApiService>().InstancePerLifetimeScope();
            builder.RegisterType<LogoutCallbackService>().As<ILogoutCallbackService>().InstancePerLifetimeScope();
            builder.RegisterType<NavigationModals>().As<INavigationModals>().InstancePerLifetimeScope();
            builder.RegisterType<NavigationPages>().As<INavigationPages>().InstancePerLifetimeScope();
            builder.RegisterType<NavigationPopups>().As<INavigationPopups>().InstancePerLifetimeScope();
            // One navigation service for the whole container, while the pages, modals and popups
            // helpers above are created per scope.
            builder.RegisterType<NavigationService>().As<INavigationService>().SingleInstance();
            builder.RegisterType<NotificationMessageService>().As<INotificationMessageService>().InstancePerLifetimeScope();
            // The OneSignal service is container-wide; the opened and received services below get
            // a new instance per lifetime scope.
            builder.RegisterType<OneSignalService>().As<IOneSignalService>().SingleInstance();
            builder.RegisterType<OneSignalNotificationOpenedService>().As<IOneSignalNotificationOpenedService>().InstancePerLifetimeScope();
            builder.RegisterType<OneSignalNotificationReceivedService>().As<IOneSignalNotificationReceivedService>().InstancePerLifetimeScope();
            // Page names and the page cache below are singletons, so every scope reads and writes
            // the same instance.
            builder.RegisterType<PageNamesManager>().As<IPageNamesManager>().SingleInstance();
            builder.RegisterType<PageCacheProvider>().As<IPageCacheProvider>().SingleInstance();
            builder.RegisterType<ClearCacheService>().As<IClearCacheService>().InstancePerLifetimeScope();
            builder.RegisterType<LiveDataPermissions>().As<ILiveDataPermissions>().InstancePerLifetimeScope();
            builder.RegisterType<PageTrackerService>().As<IPageTrackerService>().SingleInstance();
            // One PagesManager instance answers both IPagesManager and IInternalPagesManager, so
            // state set through one interface is visible through the other.
            builder.RegisterType<PagesManager>().As<IPagesManager>().As<IInternalPagesManager>().SingleInstance();
            builder.RegisterType<PaymentMessageHandler>().As<IPaymentMessageHandler>().InstancePerLifetimeScope();
            // As with PagesManager, a single PlayerManagerService object stands behind both the Xf
            // and the plain player manager interface.
            builder.RegisterType<PlayerManagerService>().As<IPlayerManagerServiceXf>().As<IPlayerManagerService>().SingleInstance();
            builder.RegisterType<PlayerMeasurementsProvider>().As<IPlayerMeasurementsProvider>().InstancePerLifetimeScope();
            builder.RegisterType<PlayerInitializer>().As<IPlayerInitializer>().InstancePerLifetimeScope();
            // A second keyed auth error handler; keys must stay distinct, since another
            // registration under 10533 would replace this one for a single keyed resolve.
            builder.RegisterType<ProvideEmailErrorHandler>()
                .Keyed<IAuthConcreteErrorHandler>(10533)
                .InstancePerLifetimeScope();
            builder.RegisterType<RatingService>().As<IRatingService>().InstancePerLifetimeScope();
            builder.RegisterType<ContactFormApiService>().As<IContactFormApiService>().InstancePerLifetimeScope();
            // The real-time EPG service is a container-wide singleton, unlike the per-scope TV
            // guide and recording services around it.
            builder.RegisterType<RealTimeEpgService>().As<IRealTimeEpgService>().SingleInstance();
            builder.RegisterType<RecordingManager>().As<IRecordingManager>().InstancePerLifetimeScope();
            builder.RegisterType<RecordingManagerOnTvGuide>().As<IRecordingManagerOnTvGuide>().InstancePerLifetimeScope();
            // IScrollPositionSaver is also registered above with TalladexScrollPositionSaver. Because
            // this registration comes later, a plain resolve returns ScrollPositionSaver.
            // IEnumerable<IScrollPositionSaver> yields both.
            builder.RegisterType<ScrollPositionSaver>().As<IScrollPositionSaver>().InstancePerLifetimeScope();
            // Bound to the closed generic ISearchSettingsConfiguration<SearchGroupDefinition>;
            // other type arguments are not served by this line.
            builder.RegisterType<SearchSettingsConfiguration>().As<ISearchSettingsConfiguration<SearchGroupDefinition>>().InstancePerLifetimeScope();
            // Within one scope, the SDK and the Dordenor IServiceModeService both resolve to the
            // same ServiceModeServiceXF instance; different scopes get different instances.
            builder.RegisterType<ServiceModeServiceXF>().As<IServiceModeService>().As<Dordenor.Sdk.Abstractions.Services.IServiceModeService>().InstancePerLifetimeScope();
            builder.RegisterType<SocialConfigurationManager>().As<ISocialConfigurationManager>().InstancePerLifetimeScope();
            builder.RegisterType<StatePlatformManagerXf>().As<IStatePlatformManager>().InstancePerLifetimeScope();
            // The tabbed page manager, user message service and space service are singletons
            // shared across all scopes.
            builder.RegisterType<TabbedPageManager>().As<ITabbedPageManager>().SingleInstance();
            builder.RegisterType<TvGuideService>().As<ITvGuideService>().InstancePerLifetimeScope();
            builder.RegisterType<UnpublishedTilesManager>().As<IUnpublishedTilesManager>().InstancePerLifetimeScope();
            builder.RegisterType<LifecycleManagerService>().As<ILifecycleManagerService>().InstancePerLifetimeScope();
            builder.RegisterType<UserMessageService>().As<IUserMessageService>().SingleInstance();
            builder.RegisterType<NextEpgAssetService>().As<INextEpgAssetService>().InstancePerLifetimeScope();
            builder.RegisterType<SpaceService>().As<ISpaceService>().SingleInstance();
            builder.RegisterType<TemplateSelectorProvider>().As<ITemplateSelectorProvider>().InstancePerLifetimeScope();
            builder.RegisterType<BuyButtonModelUpdater>().As<IBuyButtonModelUpdater>().InstancePerLifetimeScope();
            builder.RegisterType<MasterDetailPageiOSService>().As<IMasterDetailPageiOSService>().InstancePerLifetimeScope();


            // Player events registered here apply to phones and tablets alike. Callers look them
            // up by string key together with the service type IPlayerEvent, so a mistyped key or a
            // different generic argument finds no event.
            builder.RegisterType<OnAppPausedEvent>()
                .Keyed<IPlayerEvent>("OnAppPaused")
                .InstancePerLifetimeScope();
            builder.RegisterType<OnIncommingCallRingEvent>()
                .Keyed<IPlayerEvent>("OnIncommingCallRing")
                .InstancePerLifetimeScope();

            // Injectable views are keyed by XamlInjectorKeys constants under the service type
            // View; within one lifetime scope a key returns the same view instance, and a new
            // scope creates a new one.
            builder.RegisterType<AssetHeader>()
                .Keyed<View>(XamlInjectorKeys.AssetHeader)
                .InstancePerLifetimeScope();
            builder.RegisterType<AssetGallery>()
                .Keyed<View>(XamlInjectorKeys.AssetGallery)
                .InstancePerLifetimeScope();
            builder.RegisterType<AssetListControl>()
                .Keyed<View>(XamlInjectorKeys.AssetListControl)
                .InstancePerLifetimeScope();
            builder.RegisterType<AssetPlayControl>()
                .Keyed<View>(XamlInjectorKeys.AssetPlayControl)
                .InstancePerLifetimeScope();
            builder.RegisterType<AssetSeriesEpisodesList>()
                .Keyed<View>(XamlInjectorKeys.AssetSeriesEpisodesList)
                .InstancePerLifetimeScope();

            // Portrait and landscape banner sections are separate types under separate keys;
            // choosing between them is left to whoever resolves the key.
            builder.RegisterType<BannersSectionPortrait>().Keyed<View>(XamlInjectorKeys.BannerSectionPortrait).InstancePerLifetimeScope();
            builder.RegisterType<BannersSectionLandscape>().Keyed<View>(XamlInjectorKeys.BannerSectionLandscape).InstancePerLifetimeScope();

            // The iOS settings content also comes as a portrait and a landscape type, each under
            // its own key.
            builder.RegisterType<SettingsIosPortraitPageContent>().Keyed<View>(XamlInjectorKeys.SettingsIosPortraitPageContent).InstancePerLifetimeScope();
            builder.RegisterType<SettingsIosLandscapePageContent>().Keyed<View>(XamlInjectorKeys.SettingsIosLandscapePageContent).InstancePerLifetimeScope();

            builder.RegisterType<PlaySectionControl>()
                .Keyed<View>(XamlInjectorKeys.PlaySectionControl)
                .InstancePerLifetimeScope();

            // View models are registered only as their own concrete types, with no interface, so
            // pages must resolve them by class; within a scope each one is shared.
            builder.RegisterType<ListOfListsViewModel>().InstancePerLifetimeScope();

            builder.RegisterType<LandingPageViewModel>().InstancePerLifetimeScope();
            builder.RegisterType<TvGuideOnPlayerViewModel>().InstancePerLifetimeScope();
            builder.RegisterType<NowOnTvViewModel>().InstancePerLifetimeScope();
            builder.RegisterType<TvGuideByHoursViewModel>().InstancePerLifetimeScope();
            builder.RegisterType<TvGuideByChannelsViewModel>().InstancePerLifetimeScope();
            builder.RegisterType<OneTvGuideByChannelsViewModel>().InstancePerLifetimeScope();
            builder.RegisterType<EpgAssetViewModel>().InstancePerLifetimeScope();
            builder.RegisterType<SeriesAssetViewModel>().InstancePerLifetimeScope();
            builder.RegisterType<ProductViewModel>().InstancePerLifetimeScope();
            builder.RegisterType<VodAssetViewModel>().InstancePerLifetimeScope();
            builder.RegisterType<VodsViewModel>().InstancePerLifetimeScope();
            builder.RegisterType<SectionContentViewModel>().InstancePerLifetimeScope();
            builder.RegisterType<FavoritesViewModel>().InstancePerLifetimeScope();
            builder.RegisterType<SearchViewModel>().InstancePerLifetimeScope();
            builder.RegisterType<NetworkRecordingsViewModel>().InstancePerLifetimeScope();
            builder.RegisterType<ChaptersOnPlayerViewModel>().InstancePerLifetimeScope();
        }

        /// <summary>
        /// Phone player events. The tablet method registers its own classes under many of the same
        /// keys, so which class handles a key depends on which of the two methods the startup runs.
        /// </summary>
        protected override void RegisterServicesForPhone(ContainerBuilder builder)
        {
            base.RegisterServicesForPhone(builder);

            // Same key as the tablet AppearingAssetPage event, so callers use one key and receive
            // the handler for the device.
            builder.RegisterType<AppearingAssetPagePhoneEvent>()
                .Keyed<IPlayerEvent>("AppearingAssetPage")
                .InstancePerLifetimeScope();
            builder.RegisterType<ClosePlayerPhoneEvent>()
               .Keyed<IPlayerEvent>("ClosePlayer")
               .InstancePerLifetimeScope();
            builder.RegisterType<DestroyPlayerPhoneEvent>()
               .Keyed<IPlayerEvent>("DestroyPlayerScope")
               .InstancePerLifetimeScope();
            builder.RegisterType<DisappearingAssetPagePhoneEvent>()
                .Keyed<IPlayerEvent>("DisappearingAssetPage")
                .InstancePerLifetimeScope();
            // Keyed as IPlayerEvent<string> here but as IPlayerEvent<AssetLiveData> in the tablet
            // method; Autofac matches key and service type together, so a caller must ask for the
            // generic type that fits the device, or it finds nothing.
            builder.RegisterType<GoToAssetOnEpgPlayerCommandPhoneEvent>()
                .Keyed<IPlayerEvent<string>>("GoToAssetOnEpgPlayerCommand")
                .InstancePerLifetimeScope();
            // On a phone the fullscreen player's exit button (TransformToWindowedModeCommand) leaves
            // fullscreen as back does: portrait, then the windowed player.
            builder.RegisterType<OnBackButtonPressedEventPhone>()
                .Keyed<IPlayerEvent<string>>("OnBackButtonPressed")
                .Keyed<IPlayerEvent>("TransformToWindowedModeCommand")
                .InstancePerLifetimeScope();
            builder.RegisterType<OnFloatingPlayerClickPhoneEvent>()
                .Keyed<IPlayerEvent>("OnFloatingPlayerClick")
                .InstancePerLifetimeScope();
            builder.RegisterType<OnIncommingCallEndPhoneEvent>()
                .Keyed<IPlayerEvent>("OnIncommingCallEnd")
                .InstancePerLifetimeScope();
            // In this module only the phone method registers the orientation events, so
            // OnLandscapeOrientation and OnPortraitOrientation are not registered here for
            // tablets.
            builder.RegisterType<OnLandscapeOrientationPhoneEvent>()
               .Keyed<IPlayerEvent>("OnLandscapeOrientation")
               .InstancePerLifetimeScope();
            builder.RegisterType<OnPortraitOrientationPhoneEvent>()
                .Keyed<IPlayerEvent>("OnPortraitOrientation")
                .InstancePerLifetimeScope();
            // Phone class for SwipeToFloating; the tablet method uses the same key with its own
            // class.
            builder.RegisterType<SwipeToFloatingCommandPhoneEvent>()
                .Keyed<IPlayerEvent>("SwipeToFloating")
                .InstancePerLifetimeScope();
        }

        /// <summary>
        /// Tablet player events. Keys mostly mirror the phone method, with OnAppResumed and the
        /// transform commands added and the orientation events left out.
        /// </summary>
        protected override void RegisterServicesForTablet(ContainerBuilder builder)
        {
            base.RegisterServicesForTablet(builder);

            builder.RegisterType<AppearingAssetPageTabletEvent>()
                .Keyed<IPlayerEvent>("AppearingAssetPage")
                .InstancePerLifetimeScope();
            builder.RegisterType<ClosePlayerTabletEvent>()
               .Keyed<IPlayerEvent>("ClosePlayer")
               .InstancePerLifetimeScope();
            builder.RegisterType<DestroyPlayerTabletEvent>()
               .Keyed<IPlayerEvent>("DestroyPlayerScope")
               .InstancePerLifetimeScope();
            builder.RegisterType<DisappearingAssetPageTabletEvent>()
                .Keyed<IPlayerEvent>("DisappearingAssetPage")
                .InstancePerLifetimeScope();
            // Same key as the phone event but a different generic argument, AssetLiveData instead
            // of string.
            builder.RegisterType<GoToAssetOnEpgPlayerCommandTabletEvent>()
                .Keyed<IPlayerEvent<AssetLiveData>>("GoToAssetOnEpgPlayerCommand")
                .InstancePerLifetimeScope();
            // In this module OnAppResumed is registered only for tablets, while OnAppPaused is in
            // the shared method above.
            builder.RegisterType<OnAppResumedTabletEvent>()
                .Keyed<IPlayerEvent>("OnAppResumed")
                .InstancePerLifetimeScope();
            // Uses the same IPlayerEvent<string> service type as the phone, but without the extra
            // windowed-mode key; on a tablet that key belongs to its own event below.
            builder.RegisterType<OnBackButtonPressedEventTablet>()
                .Keyed<IPlayerEvent<string>>("OnBackButtonPressed")
                .InstancePerLifetimeScope();
            builder.RegisterType<OnFloatingPlayerClickTabletEvent>()
                .Keyed<IPlayerEvent>("OnFloatingPlayerClick")
                .InstancePerLifetimeScope();
            builder.RegisterType<OnIncommingCallEndTabletEvent>()
                .Keyed<IPlayerEvent>("OnIncommingCallEnd")
                .InstancePerLifetimeScope();
            builder.RegisterType<SwipeToFloatingCommandTabletEvent>()
                .Keyed<IPlayerEvent>("SwipeToFloating")
                .InstancePerLifetimeScope();
            // The transform commands have no phone event of their own (a phone's windowed command
            // is its back event, above); the others find no event on a phone.
            builder.RegisterType<TransformToFloatingCommandTabletEvent>()
                .Keyed<IPlayerEvent>("TransformToFloatingCommand")
                .InstancePerLifetimeScope();
            builder.RegisterType<TransformToFullscreenCommandTabletEvent>()
                .Keyed<IPlayerEvent>("TransformToFullscreenCommand")
                .InstancePerLifetimeScope();
            // Tablet class for the windowed-mode key, which the phone method maps onto its back
            // event.
            builder.RegisterType<TransformToWindowedModeCommandTabletEvent>()
                .Keyed<IPlayerEvent>("TransformToWindowedModeCommand")
                .InstancePerLifetimeScope();
        }
    }
}
