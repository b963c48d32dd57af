/*
 * Registers the SDK's portable services with an Autofac container and runs one start-up step.
 * RegisterServices calls the base registration first and then maps each implementation to its
 * interfaces with a lifetime. SingleInstance shares one object across the container,
 * InstancePerLifetimeScope gives one per scope, and InstancePerDependency gives a new object on
 * every resolve. Several types are exposed under both a Dordenor and a VellaTix interface, so both
 * interfaces reach the same instance within its lifetime. OnModuleStartActionAsync needs these
 * registrations to be built, because it resolves the IP address monitor from the scope it is
 * given.
 */
using Autofac;
using Dordenor.Modules.Mobile.AppStart;
using Dordenor.Sdk.Abstractions.Data;
using Dordenor.Sdk.Abstractions.Mapper;
using Dordenor.Sdk.Abstractions.Services;
using Dordenor.Sdk.Portable.Infrastructure;
using Dordenor.Sdk.Portable.Mapper;
using Dordenor.Sdk.Portable.Services;
using Dordenor.Sdk.Portable.Services.Implementations;
using VellaTix.Sdk.Portable.Services.Implementations.PluralServices;
using System.Threading.Tasks;
using ApiDataSerializer = VellaTix.Sdk.Portable.Services.Implementations.ApiDataSerializer;
using AppDataContainer = VellaTix.Sdk.Portable.Services.Implementations.AppDataContainer;
using AppUpdateService = VellaTix.Sdk.Portable.Services.Implementations.AppUpdateService;
using AssemblyService = VellaTix.Sdk.Portable.Services.Implementations.AssemblyService;
using LiveSearchConfiguration = VellaTix.Sdk.Portable.Services.LiveSearchConfiguration;
using TokenManager = VellaTix.Sdk.Portable.Services.Implementations.TokenManager;

namespace Dordenor.Sdk.Portable.AppStart
{
    public class DordenorSdkPortableModule : StartupModule
    {
        public override string ModuleName => "DordenorSdkPortable";

        protected override void RegisterServices(ContainerBuilder builder)
        {
            // The base registrations run first. In Autofac the last registration for a service
            // becomes its default, so any service registered both there and here resolves to the
            // type registered here.
            base.RegisterServices(builder);

            builder.RegisterType<AkavacheCacheProvider>()
                   .As<ICacheProvider>()
                   .SingleInstance();
            // Every consumer gets its own serializer, so no serializer state is shared between
            // them.
            builder.RegisterType<ApiDataSerializer>()
                   .As<IApiDataSerializer>()
                .InstancePerDependency();
            // Registering one component under two interfaces yields one shared singleton,
            // whichever interface the caller asks for.
            builder.RegisterType<AppDataContainer>().As<IAppDataContainer>().As<VellaTix.Sdk.Abstractions.Services.IAppDataContainer>().SingleInstance();
            // Open generic registration: each closed type, such as IAppDataContainer<Foo>, gets
            // its own singleton, separate from the non-generic container.
            builder.RegisterGeneric(typeof(VellaTix.Sdk.Portable.Services.Implementations.AppDataContainer<>)).As(typeof(IAppDataContainer<>)).SingleInstance();
            builder.RegisterType<AppUpdateService>().As<IAppUpdateService>().InstancePerLifetimeScope();
            builder.RegisterType<AssemblyService>().As<IAssemblyService>().InstancePerLifetimeScope();
            builder.RegisterType<AssemblyFileService>().As<IAssemblyFileService>().SingleInstance();
            // IBootstrapApiService is Belberel.Sdk.Portable's BootstrapApiService (BelberelSdkPortableModule registers it).
            builder.RegisterType<BootstrapConfigurationManager>().As<IBootstrapConfigurationManager>().InstancePerLifetimeScope();
            builder.RegisterType<CommonApiService>().As<ICommonApiService>().InstancePerLifetimeScope();
            builder.RegisterType<ConfigurationContainer>().As<IConfigurationContainer>().SingleInstance();
            builder.RegisterGeneric(typeof(ConfigurationContainer<>)).As(typeof(IConfigurationContainer<>)).SingleInstance();
            builder.RegisterType<ConnectionStateManager>().As<IConnectionStateManager>().As<VellaTix.Sdk.Abstractions.Services.IConnectionStateManager>().SingleInstance();
            builder.RegisterType<ConnectivityService>().As<IConnectivityService>().As<VellaTix.Sdk.Abstractions.Services.IConnectivityService>().InstancePerLifetimeScope();
            builder.RegisterType<CheckMyIpService>().As<ICheckMyIpService>().InstancePerLifetimeScope();
            builder.RegisterType<ErrorsManager>().As<IErrorsManager>().SingleInstance();
            builder.RegisterType<ErrorHandler>().As<IErrorHandler>().InstancePerLifetimeScope();
            builder.RegisterType<GeolocationErrorHandler>().As<IGeolocationErrorHandler>().InstancePerLifetimeScope();
            builder.RegisterType<GeolocationService>().As<IGeolocationService>().InstancePerLifetimeScope();
            // A fresh HttpClientService is built for each dependency that asks for one, unlike the
            // scoped HttpRequestService.
            builder.RegisterType<HttpClientService>().As<IHttpClientService>().InstancePerDependency();
            builder.RegisterType<HttpRequestService>().As<IHttpRequestService>().InstancePerLifetimeScope();
            // These two are registered against base types, so code that resolves AppData or
            // AppConfiguration receives the Dordenor subtype.
            builder.RegisterType<DordenorSdkAppData>().As<AppData>().InstancePerLifetimeScope();
            builder.RegisterType<DordenorSdkConfiguration>().As<AppConfiguration>().InstancePerLifetimeScope();
            builder.RegisterType<DordenorSdkErrorsProfile>().As<IErrorsProfile>().InstancePerLifetimeScope();
            // This handler is registered only under the key typeof(DordenorSdkErrorCode). A plain
            // Resolve<IModuleErrorHandler>() will not return it; callers must resolve it by that
            // key.
            builder.RegisterType<DordenorSdkModuleErrorHandler>().Keyed<IModuleErrorHandler>(typeof(DordenorSdkErrorCode)).InstancePerLifetimeScope();
            builder.RegisterType<IpAddressMonitorService>().As<IIpAddressMonitorService>().SingleInstance();
            builder.RegisterType<LiveSearchConfiguration>().As<ILiveSearchConfiguration>().SingleInstance();
            builder.RegisterType<ParallelTaskService>().As<IParallelTaskService>().InstancePerDependency();
            builder.RegisterType<RepeatActionService>().As<IRepeatActionService>().InstancePerLifetimeScope();
            builder.RegisterType<ResponseHandler>().As<IResponseHandler>().InstancePerLifetimeScope();
            builder.RegisterType<DummyRestartAppService>().As<IRestartAppService>().InstancePerLifetimeScope();
            builder.RegisterType<RotationService>().As<IRotationService>().InstancePerDependency();
            builder.RegisterType<ScreenDimensionsManager>().As<IScreenDimensionsManager>().As<VellaTix.Sdk.Abstractions.Services.IScreenDimensionsManager>().SingleInstance();
            builder.RegisterType<SentryClient>().As<ISentryClient>().SingleInstance();
            builder.RegisterType<ServiceModeService>().As<IServiceModeService>().InstancePerLifetimeScope();
            builder.RegisterType<SettingsManager>().As<ISettingsManager>().As<VellaTix.Sdk.Abstractions.Services.ISettingsManager>().SingleInstance();
            builder.RegisterType<StandardJsonSerializerSettings>().AsSelf().InstancePerDependency();
            builder.RegisterType<StringsService>().As<IStringsService>().As<VellaTix.Sdk.Abstractions.Services.IStringsService>().SingleInstance();
            builder.RegisterType<TaskManager>().As<ITaskManager>().As<VellaTix.Sdk.Abstractions.Services.ITaskManager>().SingleInstance();
            builder.RegisterType<TokenManager>().As<ITokenManager>().As<VellaTix.Sdk.Abstractions.Services.ITokenManager>().SingleInstance();
            builder.RegisterType<TracerService>().As<ITracerService>().SingleInstance();
            builder.RegisterType<UnknownErrorManager>().As<IUnknownErrorManager>().InstancePerDependency();

            // Plural services are looked up by language code with ResolveNamed. "pl" gives the
            // Polish service, while "en" and "de" share the standard one. No lifetime is given, so
            // each resolve builds a new instance.
            builder.RegisterType<PolishPluralTextService>().Named<IPluralTextService>(DordenorSdkConstants.Language.Polish);
            builder.RegisterType<StandardPluralTextService>().Named<IPluralTextService>(DordenorSdkConstants.Language.English);
            builder.RegisterType<StandardPluralTextService>().Named<IPluralTextService>(DordenorSdkConstants.Language.German);
            // This is the unnamed default for a plain Resolve<IPluralTextService>(). A named
            // lookup for a code with no registration, such as "fr", fails instead of falling back
            // to it.
            builder.RegisterType<StandardPluralTextService>().As<IPluralTextService>();

            builder.RegisterType<MapperConfiguration>().As<IMapperConfiguration>().SingleInstance();
            // The mapper is per scope, while the configuration it is built with is one shared
            // singleton.
            builder.RegisterType<MapperService>().As<IMapper>().InstancePerLifetimeScope();
        }

        public override Task OnModuleStartActionAsync(ILifetimeScope scope)
        {
            // The monitor is a singleton, so Init sets up the single instance every consumer
            // receives. It runs before the base start action, and if it throws, the base action is
            // never reached.
            scope.Resolve<IIpAddressMonitorService>().Init();

            // The base task is returned without being awaited, so this method does no asynchronous
            // work of its own.
            return base.OnModuleStartActionAsync(scope);
        }
    }
}
