// Builds the portable VellaTix layer (029) the way the app's module does, against the server
// stand-in on loopback: the HTTP core, the API services and the managers are the real classes;
// the platform services they need (strings, alerts, connectivity, device) are plain fakes.
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Threading.Tasks;
using Autofac;
using Server;
using VellaTix.Sdk.Abstractions.Data;
using VellaTix.Sdk.Abstractions.Infrastructure;
using VellaTix.Sdk.Abstractions.Services;
using VellaTix.Sdk.Portable.Data;
using VellaTix.Sdk.Portable.Infrastructure;
using VellaTix.Sdk.Portable.RealmDb;
using VellaTix.Sdk.Portable.Repositories;
using VellaTix.Sdk.Portable.Services;
using VellaTix.Sdk.Portable.Services.Implementations;
using CalleLinAppData = VellaTix.Sdk.Portable.Data.CalleLinAppData;
using ISqLiteService = Dordenor.Sdk.Portable.Services.ISqLiteService;
using StandardJsonSerializerSettings = Dordenor.Sdk.Portable.Infrastructure.StandardJsonSerializerSettings;
using HttpRequestService = Dordenor.Sdk.Portable.Services.Implementations.HttpRequestService;
using IHttpRequestService = Dordenor.Sdk.Portable.Services.IHttpRequestService;
using HttpClientService = Dordenor.Sdk.Portable.Services.Implementations.HttpClientService;
using ResponseHandler = Dordenor.Sdk.Portable.Services.Implementations.ResponseHandler;
using DordenorServices = Dordenor.Sdk.Abstractions.Services;

namespace Tests.Portable
{
    /// <summary>
    /// An interface answered by defaults (null, false, 0, completed tasks) except for the members
    /// given.
    /// </summary>
    public class Fake<T> : DispatchProxy where T : class
    {
        /// <summary>
        /// Initialised so the proxy has a dictionary as soon as it is built; Create then replaces
        /// it with the given answers.
        /// </summary>
        private Dictionary<string, Func<object[], object>> answers = new Dictionary<string, Func<object[], object>>();

        public static T Create(Dictionary<string, Func<object[], object>> answers = null)
        {
            // DispatchProxy.Create builds a runtime type that implements T and derives from
            // Fake<T>, so the cast through object reaches the answers field.
            var proxy = DispatchProxy.Create<T, Fake<T>>();
            ((Fake<T>)(object)proxy).answers = answers ?? new Dictionary<string, Func<object[], object>>();
            return proxy;
        }

        /// <summary>
        /// Answers are matched by method name only, so overloads share one answer and properties
        /// are keyed as get_Name; with no answer, a default is made from the return type.
        /// </summary>
        protected override object Invoke(MethodInfo method, object[] args)
        {
            if (answers.TryGetValue(method.Name, out var answer))
                return answer(args);
            var type = method.ReturnType;
            if (type == typeof(void))
                return null;
            if (type == typeof(Task))
                return Task.CompletedTask;
            // For Task<TResult>, returns a completed task holding the default result, e.g.
            // Task<bool> gives false and Task<string> gives null.
            if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(Task<>))
            {
                var inner = type.GetGenericArguments()[0];
                var value = inner.IsValueType ? Activator.CreateInstance(inner) : null;
                // FromResult is generic, so it is bound by reflection to the runtime result type.
                return typeof(Task).GetMethod(nameof(Task.FromResult)).MakeGenericMethod(inner).Invoke(null, new[] { value });
            }
            // Other return types: value types get their zero value (0, false), reference types
            // null.
            return type.IsValueType ? Activator.CreateInstance(type) : null;
        }
    }

    /// <summary>
    /// One test's world: the test server plus a container wired like the app's module; disposing it
    /// tears both down.
    /// </summary>
    public sealed class PortableStack : IDisposable
    {
        public ServerHost Server { get; }
        public IContainer Container { get; }
        /// <summary>
        /// Collects the message argument of each alert shown, in call order.
        /// </summary>
        public List<string> Alerts { get; } = new List<string>();

        public PortableStack(Action<ContainerBuilder> register = null)
        {
            // The server starts first because its BaseAddress becomes the ApiHost that every API
            // service below uses.
            Server = ServerHost.Start(0);
            var builder = new ContainerBuilder();
            // Registered under both settings types so either SDK's consumers get the same
            // instance.
            builder.RegisterInstance(new AppSettings { ApiHost = Server.BaseAddress, AppName = "Tests" }).AsSelf().As<Dordenor.Sdk.Abstractions.Data.AppSettings>();
            builder.RegisterInstance(new CalleLinAppData()).As<CalleLinAppData>().As<Dordenor.Sdk.Abstractions.Data.AppData>();
            builder.RegisterType<AppDataContainer>().As<IAppDataContainer>().SingleInstance();
            // An open generic registration, so any IAppDataContainer<T> resolves to a single
            // AppDataContainer<T> per T.
            builder.RegisterGeneric(typeof(AppDataContainer<>)).As(typeof(IAppDataContainer<>)).SingleInstance();

            builder.RegisterType<StandardJsonSerializerSettings>().AsSelf();
            // 018's HTTP client and response handler serve both SDKs' interfaces, as in the app.
            builder.RegisterType<HttpClientService>().As<IHttpClientService>().As<DordenorServices.IHttpClientService>();
            builder.RegisterType<HttpRequestService>().As<IHttpRequestService>();
            builder.RegisterType<ResponseHandler>().As<IResponseHandler>().As<DordenorServices.IResponseHandler>();
            builder.RegisterType<Dordenor.Sdk.Portable.Services.Implementations.SentryClient>().As<Dordenor.Sdk.Portable.Services.ISentryClient>().SingleInstance();
            // A single instance is needed: LogIn writes the token into this manager and the HTTP
            // services must resolve the same one to send it.
            builder.RegisterType<TokenManager>().As<ITokenManager>().As<DordenorServices.ITokenManager>().SingleInstance();
            builder.RegisterType<ParallelTaskService>().As<IParallelTaskService>();
            // Single instance with a fake file service that names a fresh file per database, so
            // each stack opens its own database files.
            builder.RegisterType<TilesDtoDb>().As<ITilesDtoDb>().SingleInstance()
                .WithParameter("sqLiteService", NewDbFiles());

            // Server time is the local clock, so the connector and the tests' DateTimeOffset.Now
            // checks agree.
            builder.RegisterInstance(Fake<IServerTime>.Create(new Dictionary<string, Func<object[], object>> { ["get_Now"] = _ => DateTimeOffset.Now }));
            // Format returns its first argument unchanged, so localised strings come out as their
            // keys.
            var strings = new Dictionary<string, Func<object[], object>> { ["Format"] = a => (string)a[0] };
            builder.RegisterInstance(Fake<IStringsService>.Create(strings));
            builder.RegisterInstance(Fake<DordenorServices.IStringsService>.Create(strings));
            // One answer dictionary serves both SDKs' fakes, so both report the same language.
            var language = new Dictionary<string, Func<object[], object>> { ["GetApplicationLanguage"] = _ => "en" };
            builder.RegisterInstance(Fake<ILocalizationService>.Create(language));
            builder.RegisterInstance(Fake<DordenorServices.ILocalizationService>.Create(language));
            // Connectivity always reports online.
            var connected = new Dictionary<string, Func<object[], object>> { ["get_IsConnectedToInternet"] = _ => true };
            builder.RegisterInstance(Fake<IConnectionStateManager>.Create(connected));
            builder.RegisterInstance(Fake<DordenorServices.IConnectionStateManager>.Create(connected));
            builder.RegisterInstance(Fake<IDevicePlatform>.Create(new Dictionary<string, Func<object[], object>> { ["get_PlatformCodename"] = _ => "android" }));
            // These fakes answer only with defaults.
            builder.RegisterInstance(Fake<DordenorServices.IUnknownErrorManager>.Create());
            builder.RegisterInstance(Fake<DordenorServices.IServiceModeService>.Create());
            builder.RegisterInstance(Fake<ITileModelFactory>.Create());
            // All alert overloads share one name, so the answer records the message (a[1]) and
            // picks its result by argument count: four arguments return Task<bool> true, others a
            // completed Task.
            var alerts = new Dictionary<string, Func<object[], object>>
            {
                ["DisplayAlertAsync"] = a => { Alerts.Add((string)a[1]); return a.Length == 4 ? Task.FromResult(true) : (object)Task.CompletedTask; }
            };
            builder.RegisterInstance(Fake<IAlertService>.Create(alerts));
            builder.RegisterInstance(Fake<DordenorServices.IAlertService>.Create(alerts));

            builder.RegisterType<VellaTixAccountApiService>().As<IVellaTixAccountApiService>();
            builder.RegisterType<BelberelPlaylistApiService>().As<IBelberelPlaylistApiService>();
            builder.RegisterType<PvrApiService>().As<IPvrApiService>();
            builder.RegisterType<QuotaApiService>().As<IQuotaApiService>();
            builder.RegisterType<FavoritesContentManager>().As<IFavoritesContentManager>();
            builder.RegisterType<PlaylistDtoRepository>().As<IPlaylistDtoRepository>();
            builder.RegisterType<EpgTileApiService>().As<IEpgTileApiService>();
            // Single instance so the connector's channel cache lasts across resolves within one
            // stack.
            builder.RegisterType<EpgTileApiConnector>().As<IEpgTileApiConnector>().SingleInstance();
            // The test's own registrations run last, and with Autofac the last registration of a
            // service wins, so they override the defaults above.
            register?.Invoke(builder);
            Container = builder.Build();
        }

        public T Resolve<T>() => Container.Resolve<T>();

        /// <summary>A device store that gives each database a file of its own.</summary>
        public static ISqLiteService NewDbFiles() => Fake<ISqLiteService>.Create(new Dictionary<string, Func<object[], object>>
        {
            ["GetDbFilePath"] = a => $"tests-{Guid.NewGuid():N}-{a[0]}"
        });

        /// <summary>
        /// Signs in through the account API and keeps the token as the app does.
        /// </summary>
        public void LogIn(string login = "anna@example.com", string password = "Secret123")
        {
            // Blocks on the result, so LogIn can be called from synchronous test code.
            var response = Resolve<IVellaTixAccountApiService>().AuthenticateAsync(new VellaTix.Contracts.Messages.AuthenticateArgs { Login = login, Password = password }).Result;
            var tokenManager = Resolve<ITokenManager>();
            // Token and expiry are stored in the singleton manager, which every later request
            // resolves.
            tokenManager.Token = response.ApiResponse.Token;
            tokenManager.TokenExpirationTime = response.ApiResponse.TokenExpirationTime;
        }

        public void Dispose()
        {
            // The container is disposed before the server is stopped.
            Container.Dispose();
            Server.Dispose();
        }
    }
}
