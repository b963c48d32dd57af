/*
 * Declares, before the container is built, which concrete type answers which interface and for how
 * long each object lives. RegisterServices does this for the settings bridge, the stores, the HTTP
 * core, the API clients and the services of the portable layer. Lifetimes follow Autofac.
 * SingleInstance objects are shared by the whole app, InstancePerLifetimeScope objects are shared
 * within one scope, and InstancePerDependency gives a new object to each consumer. Several types
 * are registered under an enum or string key so that a factory can choose one at run time. After
 * all modules are built, OnModuleStartActionAsync starts the IP address monitor and then the
 * region manager through the scope it is given.
 */
using System;
using System.Threading.Tasks;
using Autofac;
using Belberel.Social.Abstractions.Services;
using Dordenor.Modules.Mobile.AppStart;
using VellaTix.Sdk.Abstractions.Data;
using VellaTix.Sdk.Abstractions.Mapper;
using VellaTix.Sdk.Abstractions.Services;
using VellaTix.Sdk.Abstractions.Infrastructure;
using VellaTix.Sdk.Abstractions.Tiles;
using VellaTix.Sdk.Portable.Commands;
using VellaTix.Sdk.Portable.Data;
using VellaTix.Sdk.Portable.Infrastructure;
using VellaTix.Sdk.Portable.Infrastructure.InAppBilling;
using VellaTix.Sdk.Portable.Mapper;
using VellaTix.Sdk.Portable.RealmDb;
using VellaTix.Sdk.Portable.Repositories.LiveData;
using VellaTix.Sdk.Portable.Sentry;
using VellaTix.Sdk.Portable.Services;
using VellaTix.Sdk.Portable.Services.Implementations;
using VellaTix.Sdk.Portable.Tiles;
using VellaTix.Sdk.Portable.TracksManagers;
using AppConfiguration = Dordenor.Sdk.Abstractions.Data.AppConfiguration;
using AppData = Dordenor.Sdk.Abstractions.Data.AppData;
using AppSettings = Dordenor.Sdk.Abstractions.Data.AppSettings;

namespace VellaTix.Sdk.Portable.AppStart
{
    /// <summary>
    /// Startup module of the portable VellaTix layer: the HTTP core, the *ApiService clients and
    /// the managers of this assembly, under the VellaTix interfaces. The user manager and the
    /// metadata service live in Belberel.Sdk.Portable and are registered by the module of
    /// that part; modules registered later override these registrations.
    /// </summary>
    public class CalleLinPortableModule : StartupModule
    {
        public override string ModuleName => "CalleLinPortable";

        /// <summary>
        /// Registration order matters only where one service is registered more than once. There
        /// Autofac's default is the last registration, unless the later one uses
        /// PreserveExistingDefaults.
        /// </summary>
        protected override void RegisterServices(ContainerBuilder builder)
        {
            // The base registrations come first, so any service this method registers again
            // replaces the base default.
            base.RegisterServices(builder);

            // The app gives the bootstrap its settings as Dordenor AppSettings; the VellaTix services take VellaTix
            // AppSettings, which has the same members: one copy of the app's settings, following its API host changes.
            builder.Register(c =>
            {
                // This resolve runs when the singleton is first requested, not at registration.
                // The Dordenor settings only need to be registered by then.
                var appSettings = c.Resolve<AppSettings>();
                // Copies by a JSON round trip. Every member with the same JSON name in both types
                // is carried over. A member only one side has is dropped or left at its default.
                // Later changes to the source reach the copy only through the subscription below.
                var vellaTixAppSettings = Newtonsoft.Json.JsonConvert.DeserializeObject<VellaTix.Sdk.Abstractions.Data.AppSettings>(
                    Newtonsoft.Json.JsonConvert.SerializeObject(appSettings));
                // The returned subscription handle is not kept, so the copy follows HostChanged
                // for as long as the source raises it.
                appSettings.HostChanged.Subscribe(vellaTixAppSettings.UpdateApiHost);
                // Because of SingleInstance, this lambda runs at most once per container, giving
                // one copy and one subscription.
                return vellaTixAppSettings;
            }).As<VellaTix.Sdk.Abstractions.Data.AppSettings>().SingleInstance();

            // App data and configuration: one of each per app run, seen through the containers.
            builder.RegisterType<CalleLinAppData>().AsSelf().As<AppData>().SingleInstance();
            // Both types are also registered AsSelf. A consumer asking for the class or for the
            // Dordenor base type gets the same singleton.
            builder.RegisterType<TalladexSdkConfiguration>().AsSelf().As<AppConfiguration>().SingleInstance();
            // The SDK defaults of the device switches; a customer module registers its own DeviceConfig subclass.
            builder.RegisterType<DeviceConfig>().As<VellaTix.Sdk.Abstractions.Models.IDeviceConfig>().SingleInstance().PreserveExistingDefaults();
            // The non-generic container and the open generic one are separate registrations. Each
            // closed type, such as IAppDataContainer<T> for one T, gets its own single instance.
            builder.RegisterType<AppDataContainer>().As<IAppDataContainer>().SingleInstance();
            builder.RegisterGeneric(typeof(AppDataContainer<>)).As(typeof(IAppDataContainer<>)).SingleInstance();
            // Dordenor.Sdk.Portable's containers, one of each for the VellaTix and the Dordenor interfaces.
            builder.RegisterType<Dordenor.Sdk.Portable.Services.Implementations.ConfigurationContainer>()
                .As<IConfigurationContainer>().As<Dordenor.Sdk.Abstractions.Services.IConfigurationContainer>().SingleInstance();
            // One open generic registration answers both interface families. For a given type
            // argument, the VellaTix and the Dordenor interface resolve to the same singleton.
            builder.RegisterGeneric(typeof(Dordenor.Sdk.Portable.Services.Implementations.ConfigurationContainer<>))
                .As(typeof(IConfigurationContainer<>), typeof(Dordenor.Sdk.Abstractions.Services.IConfigurationContainer<>)).SingleInstance();

            // Realms of the live data and of the backend answers.
            builder.RegisterType<LiveDataDb>().As<ILiveDataDb>().SingleInstance();
            // The stores are app-wide. The repositories and factories below are per scope, so each
            // scope gets new repository objects, and Autofac disposes the disposable ones when the
            // scope ends.
            builder.RegisterType<TilesDtoDb>().As<ITilesDtoDb>().SingleInstance();
            builder.RegisterType<Repositories.PlaylistDtoRepository>().As<Repositories.IPlaylistDtoRepository>().InstancePerLifetimeScope();
            // Registered only as its class, so a consumer must ask for TilesDtoApiService itself
            // and not an interface.
            builder.RegisterType<Repositories.TilesDtoApiService>().AsSelf().InstancePerLifetimeScope();
            builder.RegisterType<Repositories.TilesDtoRepository>().As<Repositories.ITilesDtoRepository>().InstancePerLifetimeScope();
            builder.RegisterType<Repositories.EpgDtoRepository>().As<Repositories.IEpgDtoRepository>().InstancePerLifetimeScope();
            builder.RegisterType<Repositories.LiveData.LiveDataFactory>().As<Repositories.LiveData.ILiveDataFactory>().InstancePerLifetimeScope();
            builder.RegisterType<Repositories.LiveData.BannersLiveDataFactory>().As<Repositories.LiveData.IBannersLiveDataFactory>().InstancePerLifetimeScope();
            builder.RegisterType<Repositories.LiveData.LiveDataRepository>().As<Repositories.LiveData.ILiveDataRepository>().InstancePerLifetimeScope();
            builder.RegisterType<PlayerEventFactory>().As<VellaTix.Sdk.Abstractions.Services.IPlayerEventFactory>().InstancePerLifetimeScope();

            // HTTP core.
            builder.RegisterType<StandardJsonSerializerSettings>().AsSelf().InstancePerDependency();
            // Serializer settings and the serializer are per dependency. Each consumer gets its
            // own object, so changing one consumer's settings does not touch another's.
            builder.RegisterType<Tiles.TilesJsonSerializerSettings>().AsSelf().InstancePerDependency();
            builder.RegisterType<ApiDataSerializer>().As<IApiDataSerializer>().InstancePerDependency();
            // One provider for the app, unlike the HTTP client service below, which is created
            // anew for each consumer.
            builder.RegisterType<HttpClientProvider>().As<VellaTix.Sdk.Abstractions.Infrastructure.IHttpClientProvider>().SingleInstance();
            // Dordenor.Sdk.Portable's HTTP client and response handler, each under both SDKs' interfaces. The client is its API service's
            // (which disposes it when the host changes), not the scope's: a page closing while a request runs doesn't cancel it.
            builder.RegisterType<Dordenor.Sdk.Portable.Services.Implementations.HttpClientService>()
                .As<IHttpClientService>().As<Dordenor.Sdk.Abstractions.Services.IHttpClientService>().InstancePerDependency().ExternallyOwned();
            // Since the client above is ExternallyOwned, ending a scope does not dispose it. Its
            // owner has to dispose it.
            builder.RegisterType<TalladexHttpRequestService>().As<IHttpRequestService>().InstancePerLifetimeScope();
            // One registration behind both interfaces, so within one scope the VellaTix and the
            // Dordenor response handler are the same object.
            builder.RegisterType<Dordenor.Sdk.Portable.Services.Implementations.ResponseHandler>()
                .As<IResponseHandler>().As<Dordenor.Sdk.Abstractions.Services.IResponseHandler>().InstancePerLifetimeScope();
            // App-wide, so every scope reads the state of the same server time instance.
            builder.RegisterType<ServerTimeService>().As<VellaTix.Sdk.Abstractions.Infrastructure.IServerTime>().SingleInstance();
            // One token state: the same instance serves the Dordenor interface (DordenorSdkPortableModule registers it so too).
            builder.RegisterType<TokenManager>().As<ITokenManager>().As<Dordenor.Sdk.Abstractions.Services.ITokenManager>().SingleInstance();
            builder.RegisterType<SentryUserFactory>().As<Dordenor.Sdk.Portable.Sentry.Data.ISentryUserFactory>().InstancePerLifetimeScope();

            // API clients.
            builder.RegisterType<AccountApiService>().As<IAccountApiService>().InstancePerLifetimeScope();
            // All API clients are per scope. Consumers in one scope share a client, and a new
            // scope gets new clients, which end with that scope.
            builder.RegisterType<AgreementApiService>().As<IAgreementApiService>().InstancePerLifetimeScope();
            builder.RegisterType<BannersApiService>().As<IBannersApiService>().InstancePerLifetimeScope();
            builder.RegisterType<BelberelPlaylistApiService>().As<IBelberelPlaylistApiService>().InstancePerLifetimeScope();
            builder.RegisterType<BelberelTransactionApiService>().As<IBelberelTransactionApiService>().InstancePerLifetimeScope();
            builder.RegisterType<BelberelUserApiService>().As<IBelberelUserApiService>().InstancePerLifetimeScope();
            builder.RegisterType<CmsApiService>().As<ICmsApiService>().InstancePerLifetimeScope();
            builder.RegisterType<DeviceApiService>().As<IDeviceApiService>().InstancePerLifetimeScope();
            builder.RegisterType<EpgTileApiService>().As<IEpgTileApiService>().InstancePerLifetimeScope();
            builder.RegisterType<EpgTileApiConnector>().As<IEpgTileApiConnector>().InstancePerLifetimeScope();
            builder.RegisterType<IpRegionApiService>().As<IIpRegionApiService>().InstancePerLifetimeScope();
            builder.RegisterType<PageApiService>().As<IPageApiService>().InstancePerLifetimeScope();
            builder.RegisterType<PersonApiService>().As<IPersonApiService>().InstancePerLifetimeScope();
            builder.RegisterType<PlayerApiService>().As<IPlayerApiService>().InstancePerLifetimeScope();
            builder.RegisterType<PromoCodesApiService>().As<IPromoCodesApiService>().InstancePerLifetimeScope();
            builder.RegisterType<PvrApiService>().As<IPvrApiService>().InstancePerLifetimeScope();
            builder.RegisterType<PvrV2ApiService>().As<IPvrV2ApiService>().InstancePerLifetimeScope();
            builder.RegisterType<QueryHistoryApiService>().As<IQueryHistoryApiService>().InstancePerLifetimeScope();
            builder.RegisterType<QuotaApiService>().As<IQuotaApiService>().InstancePerLifetimeScope();
            builder.RegisterType<RatingApiService>().As<IRatingApiService>().InstancePerLifetimeScope();
            builder.RegisterType<RealTimeEpgApiService>().As<IRealTimeEpgApiService>().InstancePerLifetimeScope();
            builder.RegisterType<RecommendationApiService>().As<IRecommendationApiService>().InstancePerLifetimeScope();
            builder.RegisterType<SearchApiService>().As<ISearchApiService>().InstancePerLifetimeScope();
            builder.RegisterType<TilesApiService>().As<ITilesApiService>().InstancePerLifetimeScope();
            builder.RegisterType<UserProfileApiService>().As<IUserProfileApiService>().InstancePerLifetimeScope();
            builder.RegisterType<VellaTixAccountApiService>().As<IVellaTixAccountApiService>().InstancePerLifetimeScope();
            builder.RegisterType<VellaTixCmsApiService>().As<IVellaTixCmsApiService>().InstancePerLifetimeScope();
            builder.RegisterType<VellaTixLoginCodeApiService>().As<IVellaTixLoginCodeApiService>().InstancePerLifetimeScope();

            // Content, user and playback services.
            builder.RegisterType<AdProtectionMarkerService>().As<IAdProtectionMarkerService>().InstancePerLifetimeScope();
            // Unlike most services here, the cache provider is a singleton, so every scope uses
            // the same cache.
            builder.RegisterType<AkavacheCacheProvider>().As<ICacheProvider>().SingleInstance();
            builder.RegisterType<AppUpdateService>().As<IAppUpdateService>().InstancePerLifetimeScope();
            builder.RegisterType<AppVersionService>().As<IAppVersionService>().InstancePerLifetimeScope();
            builder.RegisterType<AssemblyService>().As<IAssemblyService>().InstancePerLifetimeScope();
            builder.RegisterType<AssetsFilterService>().As<IAssetsFilterService>().InstancePerLifetimeScope();
            builder.RegisterType<AudioManager>().As<IAudioManager>().InstancePerLifetimeScope();
            builder.RegisterType<AuthErrorHandler>().As<IAuthErrorHandler>().InstancePerLifetimeScope();
            builder.RegisterType<AuthHelperService>().As<IAuthHelperService>().InstancePerLifetimeScope();
            builder.RegisterType<AzureConfigService>().As<IAzureConfigService>().InstancePerLifetimeScope();
            builder.RegisterType<AzureQueryParametersService>().As<IAzureQueryParametersService>().InstancePerLifetimeScope();
            builder.RegisterType<BannersFactory>().As<IBannersFactory>().InstancePerLifetimeScope();
            // Banner tiles per content kind (BannersFactory picks by the kind in the banner's tile id; a series is a collection).
            builder.RegisterType<BannerDataService>().Keyed<IBannerDataService>(BannerDataServiceType.WithoutContent).InstancePerLifetimeScope();
            // Each BannerDataServiceType key maps to one registration. Resolving through
            // ResolveKeyed with a key that has none here throws ComponentNotRegisteredException.
            builder.RegisterType<BannerVodDataService>().Keyed<IBannerDataService>(BannerDataServiceType.Vod).InstancePerLifetimeScope();
            builder.RegisterType<BannerPrgDataService>().Keyed<IBannerDataService>(BannerDataServiceType.Prg).InstancePerLifetimeScope();
            builder.RegisterType<BannerCollectionDataService>().Keyed<IBannerDataService>(BannerDataServiceType.Col).InstancePerLifetimeScope();
            // The same type under a second key is a separate registration. A scope resolving both
            // Col and Ser gets two different instances.
            builder.RegisterType<BannerCollectionDataService>().Keyed<IBannerDataService>(BannerDataServiceType.Ser).InstancePerLifetimeScope();
            builder.RegisterType<BannerSeasonDataService>().Keyed<IBannerDataService>(BannerDataServiceType.Ssn).InstancePerLifetimeScope();
            builder.RegisterType<BannersService>().As<IBannersService>().InstancePerLifetimeScope();
            // This answers Repositories.IBannersService, a different interface from
            // IBannersService above, so neither registration replaces the other.
            builder.RegisterType<Repositories.BannersRepository>().As<Repositories.IBannersService>().InstancePerLifetimeScope();
            // The content managers here, and the favorites, starred and continue managers below,
            // are singletons: one instance serves every scope.
            builder.RegisterType<BlockedContentManager>().As<IBlockedContentManager>().SingleInstance();
            builder.RegisterType<CatchupPermissionService>().As<ICatchupPermissionService>().InstancePerLifetimeScope();
            builder.RegisterType<CredentialsService>().As<ICredentialsService>().SingleInstance();
            builder.RegisterType<ChannelStatusService>().As<IChannelStatusService>().SingleInstance();
            builder.RegisterType<CheckMyIpService>().As<ICheckMyIpService>().InstancePerLifetimeScope();
            builder.RegisterType<ChromecastMessageInterpreterService>().As<IChromecastMessageInterpreterService>().InstancePerLifetimeScope();
            // App-wide, while PlayerModelUpdater below gets a new instance in each scope.
            builder.RegisterType<ChromecastModelUpdater>().As<IChromecastModelUpdater>().SingleInstance();
            // One per player scope (PlayerManagerService resolves it in the scope it opens for a player).
            builder.RegisterType<PlayerModelUpdater>().As<IPlayerModelUpdater>().InstancePerLifetimeScope();
            builder.RegisterType<ContentRightsService>().As<IContentRightsService>().InstancePerLifetimeScope();
            builder.RegisterType<ContinueContentsManager>().As<IContinueContentsManager>().SingleInstance();
            // A platform part that registers its own VellaTix device platform before this module keeps it.
            builder.RegisterType<VellaTixDevicePlatform>().As<IDevicePlatform>().SingleInstance().PreserveExistingDefaults();
            builder.RegisterType<CurrencyFormatter>().As<ICurrencyFormatter>().InstancePerLifetimeScope();
            builder.RegisterType<AvailabilityDescriptionService>().As<IAvailabilityDescriptionService>().InstancePerLifetimeScope();
            builder.RegisterType<DayFormatService>().As<IDayFormatService>().InstancePerLifetimeScope();
            builder.RegisterType<ErrorsManager>().As<IErrorsManager>().SingleInstance();
            builder.RegisterType<ErrorsProfile>().As<IErrorsProfile>().InstancePerLifetimeScope();
            builder.RegisterType<FavoritesContentManager>().As<IFavoritesContentManager>().SingleInstance();
            builder.RegisterType<GeolocationService>().As<IGeolocationService>().InstancePerLifetimeScope();
            builder.RegisterType<HandlePvrErrorsService>().As<IHandlePvrErrorsService>().InstancePerLifetimeScope();
            builder.RegisterType<InAppBillingService>().As<IInAppBillingService>().InstancePerLifetimeScope();
            // Per dependency: no two consumers share an interval operations service. The same
            // holds for ParallelTaskService below.
            builder.RegisterType<IntervalOperationsService>().As<IIntervalOperationsService>().InstancePerDependency();
            // The monitor and the region manager are singletons. This is why the Init calls at
            // module start reach the same instances that every later resolve gets.
            builder.RegisterType<IpAddressMonitorService>().As<IIpAddressMonitorService>().SingleInstance();
            // One registration behind both localization interfaces, so both see the same
            // singleton.
            builder.RegisterType<LocalizationService>().As<ILocalizationService>().As<Dordenor.Sdk.Abstractions.Services.ILocalizationService>().SingleInstance();
            builder.RegisterType<LocalPvrDevicesManager>().As<ILocalPvrDevicesManager>().SingleInstance();
            builder.RegisterType<LiveDataImagesMapper>().As<ILiveDataImagesMapper>().InstancePerLifetimeScope();
            builder.RegisterType<LiveSearchConfiguration>().As<ILiveSearchConfiguration>().SingleInstance();
            builder.RegisterType<LocalPvrRecordingsManager>().As<ILocalPvrRecordingsManager>().InstancePerLifetimeScope();
            builder.RegisterType<MainPageService>().As<IMainPageService>().InstancePerLifetimeScope();
            // The mapper configuration is built once for the app. MapperService, which answers
            // IMapper below, is per scope.
            builder.RegisterType<MapperConfiguration>().As<IMapperConfiguration>().SingleInstance();
            builder.RegisterType<MapperService>().As<IMapper>().InstancePerLifetimeScope();
            builder.RegisterType<MediaFormatFinder>().As<IMediaFormatFinder>().InstancePerLifetimeScope();
            builder.RegisterType<MediaFormatManager>().As<IMediaFormatManager>().InstancePerLifetimeScope();
            builder.RegisterType<NetworkPvrRecordingsManager>().As<INetworkPvrRecordingsManager>().InstancePerLifetimeScope();
            builder.RegisterType<NowOnTvTilesService>().As<INowOnTvTilesService>().InstancePerLifetimeScope();
            builder.RegisterType<PageParameterFactory>().As<IPageParameterFactory>().InstancePerLifetimeScope();
            builder.RegisterType<ParallelTaskService>().As<IParallelTaskService>().InstancePerDependency();
            builder.RegisterType<ParentalControlManager>().As<IParentalControlManager>().SingleInstance();
            // Open generic, so each closed IPaymentServiceNameHandler<T> gets its own instance per
            // scope.
            builder.RegisterGeneric(typeof(PaymentServiceNameHandler<>)).As(typeof(IPaymentServiceNameHandler<>)).InstancePerLifetimeScope();
            builder.RegisterType<PermissionService>().As<IPermissionService>().InstancePerLifetimeScope();
            builder.RegisterType<PinDialogService>().As<IPinDialogService>().InstancePerLifetimeScope();
            builder.RegisterType<PinService>().As<IPinService>().InstancePerLifetimeScope();
            builder.RegisterType<PlayAssetService>().As<IPlayAssetService>().InstancePerLifetimeScope();
            builder.RegisterType<PlayerAnalitics>().As<IPlayerAnalitics>().InstancePerLifetimeScope();
            builder.RegisterType<PlayerCertificateService>().As<IPlayerCertificateService>().InstancePerLifetimeScope();
            builder.RegisterType<PlayerConfigurationFactory>().As<IPlayerConfigurationFactory>().InstancePerLifetimeScope();
            builder.RegisterType<PlayerConfiguration>().As<IPlayerConfiguration>().InstancePerLifetimeScope();
            builder.RegisterType<PlayerErrorHandler>().As<IPlayerErrorHandler>().InstancePerLifetimeScope();
            builder.RegisterType<PlayerTrackManager>().As<IPlayerTrackManager>().InstancePerLifetimeScope();
            builder.RegisterType<PlayerWatermarkService>().As<IPlayerWatermarkService>().InstancePerLifetimeScope();
            builder.RegisterType<PlayMediaFileService>().As<IPlayMediaFileService>().InstancePerLifetimeScope();
            builder.RegisterType<BingeWatchingManager>().As<IBingeWatchingManager>().InstancePerLifetimeScope();
            builder.RegisterType<SkipIntroManager>().As<ISkipIntroManager>().InstancePerLifetimeScope();
            builder.RegisterType<TrackerDataInterpreter>().As<ITrackerDataInterpreter>().InstancePerLifetimeScope();
            // One registration answers both track description interfaces, so within a scope the
            // audio and the subtitle service are the same object.
            builder.RegisterType<TrackDescriptionService>().As<IAudioTrackDescriptionService>().As<ISubtitleTrackDescriptionService>().InstancePerLifetimeScope();
            builder.RegisterType<PrimeTimeService>().As<IPrimeTimeService>().InstancePerLifetimeScope();
            builder.RegisterType<ProductExpirationTimeService>().As<IProductExpirationTimeService>().InstancePerLifetimeScope();
            builder.RegisterType<ProductBuyDescriptionService>().As<IProductBuyDescriptionService>().InstancePerLifetimeScope();
            builder.RegisterType<PromoCodesService>().As<IPromoCodesService>().InstancePerLifetimeScope();
            builder.RegisterType<PropertiesHelper>().As<IPropertiesHelper>().InstancePerLifetimeScope();
            // The command factory is app-wide. ProxyCommand is registered as its class and per
            // dependency, so every resolve gives a new proxy command.
            builder.RegisterType<CommandFactory>().As<VellaTix.Sdk.Abstractions.Commands.ICommandFactory>().SingleInstance();
            builder.RegisterType<ProxyCommand>().AsSelf().InstancePerDependency();
            builder.RegisterType<ProxyCommandFactory>().As<IProxyCommandFactory>().InstancePerLifetimeScope();
            builder.RegisterType<RecordingErrorManager>().As<IRecordingErrorManager>().InstancePerLifetimeScope();
            builder.RegisterType<RecordingPermissionService>().As<IRecordingPermissionService>().InstancePerLifetimeScope();
            builder.RegisterType<RefreshPermissionServices>().As<IRefreshPermissionServices>().InstancePerLifetimeScope();
            builder.RegisterType<RegionManager>().As<IRegionManager>().SingleInstance();
            builder.RegisterType<RepeatActionService>().As<IRepeatActionService>().InstancePerLifetimeScope();
            builder.RegisterType<RestrictedContentPermissionService>().As<IRestrictedContentPermissionService>().InstancePerLifetimeScope();
            builder.RegisterType<RootService>().As<IRootService>().InstancePerLifetimeScope();
            builder.RegisterType<SearchService>().As<ISearchService>().InstancePerLifetimeScope();
            builder.RegisterType<SimilarAssetsService>().As<ISimilarAssetsService>().InstancePerLifetimeScope();
            builder.RegisterType<StarredContentManager>().As<IStarredContentManager>().SingleInstance();
            builder.RegisterType<SubtitlesManager>().As<ISubtitlesManager>().InstancePerLifetimeScope();
            // Both recommendation interfaces resolve to one object per scope.
            builder.RegisterType<TalladexRecommendationService>().As<ITalladexRecommendationService>().As<IRecommendationService>().InstancePerLifetimeScope();
            builder.RegisterType<TileModelFactory>().As<ITileModelFactory>().InstancePerLifetimeScope();
            builder.RegisterType<TilesApiConnector>().As<ITilesApiConnector>().InstancePerLifetimeScope();
            builder.RegisterType<TilesLayoutConfiguration>().As<ITilesLayoutConfiguration>().SingleInstance();
            builder.RegisterType<TilesLayoutService>().As<ITilesLayoutService>().InstancePerLifetimeScope();
            builder.RegisterType<TilesManager>().As<ITilesManager>().InstancePerLifetimeScope();
            builder.RegisterType<VellaTixTilesMap>().As<ITilesMap>().SingleInstance();
            builder.RegisterType<TypePairCreator>().As<ITypePairCreator>().InstancePerLifetimeScope();
            builder.RegisterType<UserAgreementService>().As<IUserAgreementService>().InstancePerLifetimeScope();
            builder.RegisterType<UserAudioManager>().As<IUserAudioManager>().InstancePerLifetimeScope();
            builder.RegisterType<UserStateManager>().As<IUserStateManager>().SingleInstance();
            // Resolvable both unkeyed and by the string key. Within one scope both routes give the
            // same instance, because it is one registration.
            builder.RegisterType<UserStateProfileComparer>().As<IUserProfileComparer>().Keyed<IUserProfileComparer>("UserStateProfileComparer").InstancePerLifetimeScope();
            builder.RegisterType<UserSubtitlesManager>().As<IUserSubtitlesManager>().InstancePerLifetimeScope();
            builder.RegisterType<VellaTixGeolocationErrorHandler>().As<IGeolocationErrorHandler>().InstancePerLifetimeScope();
            builder.RegisterType<VideoProgressAnalitics>().As<IVideoProgressAnalitics>().InstancePerLifetimeScope();
            builder.RegisterType<VodService>().As<IVodService>().InstancePerLifetimeScope();
            builder.RegisterType<WatchingAssetManager>().As<IWatchingAssetManager>().SingleInstance();
            builder.RegisterType<WatchingLimitsManager>().As<IWatchingLimitsManager>().InstancePerLifetimeScope();
            builder.RegisterType<WatchingLimitsPlayerManager>().As<IWatchingLimitsPlayerManager>().InstancePerLifetimeScope();

            // Players by video type.
            builder.RegisterType<LivePlayerService>().Keyed<IAssetPlayerService>(VideoType.Live).InstancePerLifetimeScope();
            // The player is chosen by its VideoType key. Resolving a VideoType with no
            // registration here through ResolveKeyed throws ComponentNotRegisteredException.
            builder.RegisterType<VodPlayerService>().Keyed<IAssetPlayerService>(VideoType.Vod).InstancePerLifetimeScope();
            // VodPlayerService under a second key is a separate registration, so a scope that
            // resolves both Vod and Trailer gets two instances.
            builder.RegisterType<VodPlayerService>().Keyed<IAssetPlayerService>(VideoType.Trailer).InstancePerLifetimeScope();
            builder.RegisterType<CatchupPlayerService>().Keyed<IAssetPlayerService>(VideoType.Catchup).InstancePerLifetimeScope();

            // Banners: sizes by the slot's template (the data services by content type are Belberel.Sdk.Portable's).
            builder.RegisterType<BannerScalableLayoutSize>().Keyed<IBannerLayoutSizeService>(CalleLinConstants.Banners.Layout.BannerExtravaganza).InstancePerLifetimeScope();
            // Five templates share BannerScalableLayoutSize. Each key is its own registration with
            // its own per-scope instance.
            builder.RegisterType<BannerScalableLayoutSize>().Keyed<IBannerLayoutSizeService>(CalleLinConstants.Banners.Layout.BannerPanorama).InstancePerLifetimeScope();
            builder.RegisterType<BannerScalableLayoutSize>().Keyed<IBannerLayoutSizeService>(CalleLinConstants.Banners.Layout.BannerPhoto).InstancePerLifetimeScope();
            builder.RegisterType<BannerScalableLayoutSize>().Keyed<IBannerLayoutSizeService>(CalleLinConstants.Banners.Layout.BannerCategories).InstancePerLifetimeScope();
            builder.RegisterType<BannerScalableLayoutSize>().Keyed<IBannerLayoutSizeService>(CalleLinConstants.Banners.Layout.BannerWithChildren).InstancePerLifetimeScope();
            // The BannerList template gets the fullscreen size instead of the scalable one.
            builder.RegisterType<FullscreenBannerLayoutSize>().Keyed<IBannerLayoutSizeService>(CalleLinConstants.Banners.Layout.BannerList).InstancePerLifetimeScope();
            // The key is a plain string, not a layout constant. The TypedParameter fills the
            // constructor parameter of type BannerLayoutData with one object created at
            // registration, so every instance shares it with the value 0.5625.
            builder.RegisterType<BannerListLayoutSizeWithRatio>().Keyed<IBannerLayoutSizeService>("BannerListLarge")
                .WithParameter(new TypedParameter(typeof(BannerLayoutData), new BannerLayoutData(0.5625)))
                .InstancePerLifetimeScope();
        }

        /// <summary>
        /// Follows the device's IP address from the start, for the region and IP checks.
        /// </summary>
        public override Task OnModuleStartActionAsync(ILifetimeScope scope)
        {
            // The monitor starts before the region manager. Both are singletons, so what is
            // started here holds for every scope.
            scope.Resolve<IIpAddressMonitorService>().Init();
            scope.Resolve<IRegionManager>().Init();
            // The base start action runs only after both Init calls, and its task is returned
            // unchanged for the caller to await.
            return base.OnModuleStartActionAsync(scope);
        }
    }
}
