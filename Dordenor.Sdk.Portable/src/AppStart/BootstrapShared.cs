/*
 * Shared startup sequence that platform bootstrappers extend: subclasses implement
 * ConfigureEngineAsync and ConfigureModulesAsync and call the protected helpers here.
 * ConfigureUsingScopeAsync works inside one lifetime scope opened on AppContainer.Container, so
 * that container must already be built. In that scope, device info and push setup run on the
 * thread pool while Sentry, mapper profiles, modules and error definitions are set up in order;
 * then every module's start action runs, and the scope closes once all of them finish. Cache
 * clearing is started but not awaited, and its task is kept in backgroundTasks.
 * ConfigureCacheProvider prepares Akavache through Splat, and ConfigureModulesShared registers
 * each module's string files for the saved or forced language.
 */
using Autofac;
using Dordenor.Modules.Mobile.AppStart;
using Dordenor.Modules.Mobile.Profiles;
using Dordenor.Sdk.Abstractions.AppStart;
using Dordenor.Sdk.Abstractions.Data;
using Dordenor.Sdk.Abstractions.Definitions;
using Dordenor.Sdk.Abstractions.Services;
using Dordenor.Sdk.Portable.Infrastructure;
using Dordenor.Sdk.Portable.Sentry.Logging;
using Dordenor.Sdk.Portable.Services;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Threading.Tasks;
using Xamarin.Essentials;
using Akavache;
using Splat;

namespace Dordenor.Sdk.Portable.AppStart
{
    public abstract class BootstrapShared : IBootstrap
    {
        protected bool isConfigured = false;

        /// <summary>
        /// Holds startup work that ConfigureUsingScopeAsync starts but does not await, such as
        /// cache clearing; this class only appends to it.
        /// </summary>
        protected List<Task> backgroundTasks = new List<Task>();

        public abstract Task ConfigureEngineAsync(AppSettings appSettings, params IStartupModule[] modulesToLoad);

        /// <summary>
        /// Called from ConfigureUsingScopeAsync after the mapper profiles are configured and before
        /// error profiles are registered, with the same scope and module list.
        /// </summary>
        protected abstract Task ConfigureModulesAsync(ILifetimeScope scope, AppSettings appSettings, params IStartupModule[] modules);

        /// <summary>
        /// Calls Configure on every IProfile registered in the container; with none registered the
        /// loop does nothing.
        /// </summary>
        protected void ConfigureMappers(ILifetimeScope scope)
        {
            foreach (var profile in scope.Resolve<IEnumerable<IProfile>>())
            {
                profile.Configure();
            }
        }

        /// <summary>
        /// Requires AppContainer.Container to be built; it resolves ISentryClient in a short-lived
        /// scope and hands the plugins to that client.
        /// </summary>
        public void RegisterTagPlugins(params ITagPlugin[] tagPlugins)
        {
            using (var scope = AppContainer.Container.BeginLifetimeScope())
            {
                scope.Resolve<ISentryClient>().RegisterPlugins(tagPlugins);
            }
        }

        protected async Task ClearCacheAsync(
            ICacheProvider cacheProvider,
            IAppUpdateService appUpdateService,
            params IStartupModule[] modules)
        {
            // Clears the whole cache when the update service asks for it, and otherwise removes
            // only expired entries.
            if (appUpdateService.ShouldClearChacheOnAppUpdate())
            {
                await cacheProvider.ClearAsync();
            }
            else
            {
                await cacheProvider.ClearExpiredAsync();
            }
        }

        protected virtual async Task ConfigureUsingScopeAsync(AppSettings appSettings, params IStartupModule[] modulesToLoad)
        {
            using (var scope = AppContainer.Container.BeginLifetimeScope())
            {
                var tasks = new List<Task>();

                // Device info initialization runs on the thread pool alongside the remaining setup
                // and is awaited at the end through tasks.
                tasks.Add(Task.Run(() => scope.Resolve<IDeviceInfo>().Initialize()));

                var sentry = scope.Resolve<ISentryClient>();
                // Sentry is set up synchronously, before any module code in this method runs.
                SetupSentry(sentry, appSettings);

                // The push service is optional; when no IOneSignalService is registered, the
                // lambda returns without calling Init.
                tasks.Add(Task.Run(() => scope.ResolveOptional<IOneSignalService>()?.Init(appSettings.OneSignalAppId)));

                ConfigureMappers(scope);

                // Awaited before RegisterErrorManager and the start actions below, which use the
                // same scope.
                await ConfigureModulesAsync(scope, appSettings, modulesToLoad);

                RegisterErrorManager(scope);

                var cacheProvider = scope.Resolve<ICacheProvider>();
                var appUpdateService = scope.Resolve<IAppUpdateService>();
                // Cache clearing is not awaited, so startup does not wait for it. The services are
                // resolved here, not inside the lambda, because the background task can outlive
                // the scope, which is disposed at the end of the using block.
                var task = Task.Run(() => ClearCacheAsync(cacheProvider, appUpdateService));
                backgroundTasks.Add(task);

                foreach (var module in modulesToLoad)
                {
                    // Start actions are collected alongside the device and push tasks, so they run
                    // concurrently with them.
                    tasks.Add(module.OnModuleStartActionAsync(scope));
                }

                // The scope stays open until every collected task has finished, since those tasks
                // use services resolved from it.
                await Task.WhenAll(tasks).ConfigureAwait(false);
            }
        }

        /// <summary>
        /// Virtual so that platforms can change these values; the platform tag is fixed, and each
        /// call assigns a new LogScrubber.
        /// </summary>
        protected virtual void SetupSentry(ISentryClient sentryClient, AppSettings appSettings)
        {
            sentryClient.Environment = appSettings.Environment;
            sentryClient.Release = appSettings.AppVersion;
            sentryClient.Platform = "csharp";
            sentryClient.IgnoreBreadcrumbs = appSettings.IgnoreBreadcrumbs;
            sentryClient.LogScrubber = new LogScrubber();
        }

        protected void ConfigureModulesShared(AppSettings appSettings, IStringsService stringsService,
            Action<Assembly, IStartupModule> additionalModuleAction, params IStartupModule[] modules)
        {
            // The key joins app name and API host, so each app and backend pair keeps its own
            // language; when nothing is stored, ForceCultureInfoLanguage is used. Example key:
            // "App-Host-selectedCultureInfoLanguage".
            var selectedCultureInfoLanguage = Preferences.Get($"{appSettings.AppName}-{appSettings.ApiHost}-selectedCultureInfoLanguage", appSettings.ForceCultureInfoLanguage);

            foreach (var module in modules)
            {
                // String resources are loaded from the assembly that defines the module's concrete
                // type.
                var assembly = module.GetType().GetTypeInfo().Assembly;
                if (module.StringFilesDefinitions != null)
                {
                    foreach (var stringFileDefinition in module.StringFilesDefinitions)
                    {
                        stringsService.RegisterStrings(
                            stringFileDefinition.RegisterKey,
                            assembly,
                            selectedCultureInfoLanguage,
                            stringFileDefinition.AssemblyPathToStringsDir);
                    }
                }
                
                // Runs once per module, after that module's strings are registered; a null action
                // is skipped.
                additionalModuleAction?.Invoke(assembly, module);
            }
        }

        protected async Task GetAndRegisterConfigurationAsync(ILifetimeScope scope)
        {
            await scope.Resolve<IBootstrapConfigurationManager>().BootstrapAsync().ConfigureAwait(false);
        }

        protected void ConfigureCacheProvider(AppSettings appSettings)
        {
            // Akavache is started with the app name before BlobCache is initialized.
            Registrations.Start(appSettings.AppName);

            // TypeNameHandling.All writes .NET type names into the JSON, so objects serialized
            // with these settings come back as their concrete types.
            Splat.DependencyResolverMixins.RegisterConstant<JsonSerializerSettings>(Locator.CurrentMutable, new JsonSerializerSettings
            {
                TypeNameHandling = TypeNameHandling.All
            });

            BlobCache.EnsureInitialized();
        }

        protected void RegisterErrorManager(ILifetimeScope scope)
        {
            // Every IErrorsProfile's definitions go into the single IErrorsManager resolved from
            // this scope, in the order the container enumerates the profiles.
            var errorProfiles = scope.Resolve<IEnumerable<IErrorsProfile>>();
            var errorManager = scope.Resolve<IErrorsManager>();
            foreach (var profile in errorProfiles)
            {
                errorManager.RegisterErrors(profile.LoadErrorDefinitions());
            }
        }
    }
}
