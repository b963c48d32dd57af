/*
 * Starts a Xamarin.Forms app on an Autofac container and switches its root page.
 * ConfigureEngineAsync builds AppContainer.Container from the given modules and settings and loads
 * app-wide resources. It then awaits module configuration, a resource load on the thread pool and
 * the tasks in backgroundTasks before marking the engine configured. StartAppAsync and the key-
 * and type-based page switches check that configuration first. Each page switch runs at once, or
 * is handed to StateManager to run on resume while the app sleeps, and then raises MainPageSet,
 * which VellaTix-typed subscribers receive through one forwarding handler.
 */
namespace Dordenor.Sdk.XF.AppStart
{
    using System;
    using System.Linq;
    using System.Reactive.Linq;
    using System.Reactive.Threading.Tasks;
    using System.Threading.Tasks;
    using Abstractions.AppStart;
    using Abstractions.Data;
    using Abstractions.Services;
    using Autofac;
    using Autofac.Builder;
    using Autofac.Core;
    using Autofac.Core.Registration;
    using Dordenor.Modules.Mobile.AppStart;
    using Dordenor.Modules.Mobile.Infrastructure;
    using Dordenor.Modules.Mobile.Logging;
    using Dordenor.Sdk.Portable.AppStart;
    using Dordenor.Sdk.Portable.Infrastructure;
    using Dordenor.Sdk.Portable.Sentry.Utilities;
    using VellaTix.Sdk.XF.Services;
    using VellaTix.Sdk.XF.Services.Implementations;
    using Xamarin.Essentials;
    using Xamarin.Forms;
    using VellaTixAppStart = VellaTix.Sdk.XF.AppStart;

    /// <summary>
    /// Bootstrapper for Xamarin.Forms apps: builds the container, loads resources, waits for the
    /// wanted network access and then sets the first page, deferring page switches while the app
    /// sleeps. It is the VellaTix generation's bootstrapper too (VellaTix.Sdk.XF's IBootstrapXF).
    /// </summary>
    public class BootstrapXF: BootstrapShared, IBootstrapXF, VellaTixAppStart.IBootstrapXF
    {
        /// <summary>
        /// The Xamarin.Forms application whose Resources and MainPage this bootstrapper replaces.
        /// </summary>
        protected readonly Application application;

        /// <summary>
        /// Raised after each main-page switch made here; handlers return a Task that the switch
        /// awaits.
        /// </summary>
        public event MainPageSetEventHandler MainPageSet;

        /// <summary>
        /// Subscribers from the VellaTix interface, kept apart so that one forwarding handler on
        /// MainPageSet serves them all.
        /// </summary>
        private VellaTixAppStart.MainPageSetEventHandler vellaTixMainPageSet;

        /// <summary>
        /// VellaTix handlers hear the same main-page changes.
        /// </summary>
        event VellaTixAppStart.MainPageSetEventHandler VellaTixAppStart.IBootstrapXF.MainPageSet
        {
            add
            {
                // The first VellaTix subscriber hooks the forwarder onto MainPageSet; later ones
                // only join the private list, so the forwarder is not attached twice.
                if (vellaTixMainPageSet == null)
                    MainPageSet += RaiseVellaTixMainPageSetAsync;
                vellaTixMainPageSet += value;
            }
            remove
            {
                vellaTixMainPageSet -= value;
                // Once the last VellaTix subscriber leaves, the forwarder is detached from
                // MainPageSet.
                if (vellaTixMainPageSet == null)
                    MainPageSet -= RaiseVellaTixMainPageSetAsync;
            }
        }

        /// <summary>
        /// Invoking a multicast delegate runs each handler in turn but yields only the last
        /// handler's Task; with no VellaTix subscribers a completed Task is returned.
        /// </summary>
        private Task RaiseVellaTixMainPageSetAsync(IBootstrapXF bootstrap) => vellaTixMainPageSet?.Invoke(this) ?? Task.CompletedTask;

        /// <summary>
        /// A VellaTix app gives its settings as VellaTix AppSettings, which has the same members: the
        /// engine takes a copy of them as Dordenor AppSettings.
        /// </summary>
        Task VellaTix.Sdk.Abstractions.AppStart.IBootstrap.ConfigureEngineAsync(VellaTix.Sdk.Abstractions.Data.AppSettings appSettings, params IStartupModule[] modulesToLoad)
        {
            // The JSON round trip copies members by name; values of members that Dordenor
            // AppSettings lacks are not carried over.
            return ConfigureEngineAsync(
                Newtonsoft.Json.JsonConvert.DeserializeObject<AppSettings>(Newtonsoft.Json.JsonConvert.SerializeObject(appSettings)),
                modulesToLoad);
        }

        public BootstrapXF(Application application)
        {
            // Records the start time in SentryUtil.AppStartTime before anything else runs.
            SentryUtil.AppStartTime = DateTimeOffset.Now;
            this.application = application;
            // Any platform other than Android is reported as iOS, and any idiom other than Tablet
            // as Phone; for example, a Desktop idiom becomes Phone.
            DeviceConfiguration.SetConfiguration(
                Device.RuntimePlatform == Device.Android ? Modules.Mobile.Data.DevicePlatform.Android : Modules.Mobile.Data.DevicePlatform.iOS,
                Device.Idiom == TargetIdiom.Tablet ? Modules.Mobile.Data.DeviceIdiom.Tablet : Modules.Mobile.Data.DeviceIdiom.Phone
            );
        }

        /// <summary>
        /// Clears the stack only when Application.Current has a main page and it is a
        /// NavigationPage; otherwise nothing happens.
        /// </summary>
        protected virtual void ClearStack(INavigationService navigationService)
        {
            if (Application.Current.MainPage != null)
            {
                if (Application.Current.MainPage is NavigationPage)
                {
                    navigationService.NavigationPages.ClearNavigationStack(false);
                }
            }
        }

        public override async Task ConfigureEngineAsync(
            AppSettings appSettings,
            params IStartupModule[] modulesToLoad)
        {
            // A second call returns at once; isConfigured is set only at the very end, so a call
            // that failed part-way can run again.
            if (isConfigured)
            {
                return;
            }

            // With an empty module list the Contract.Requires condition is false; at least one
            // module is needed to build the container.
            if (!modulesToLoad.Any())
            {
                Contract.Requires<ArgumentException>(modulesToLoad.Any(), "Please specify at last one module to load!");
            }

            // Registers each module plus the settings object as a single shared instance, so
            // services can take AppSettings as a dependency.
            var builder = new ContainerBuilder();
            foreach (var moduleToLoad in modulesToLoad)
            {
                _ = builder.RegisterModule(moduleToLoad);
            }

            _ = builder.RegisterInstance(appSettings).SingleInstance();

            // The container must exist before the steps below, which resolve services from it.
            AppContainer.Container = builder.Build(ContainerBuildOptions.None);

            // init sdk
            StateManager.InitStateManager();
            ConfigureCacheProvider(appSettings);

            // Load base app resources
            LoadAppLevelResources(appSettings);

            // Runs on a thread-pool thread alongside module configuration; the call is skipped
            // when the current application is not a DordenorSdkXfApp.
            var loadResources = Task.Run(() =>
            {
                // Load additional resources asynchronously
                (Application.Current as VellaTix.Sdk.XF.CalleLinXfApp)?.LoadResources();
            });

            // Module configuration and the resource load run side by side; both must finish, and
            // an exception from either is rethrown here.
            await Task.WhenAll(
                ConfigureUsingScopeAsync(appSettings, modulesToLoad),
                loadResources
            );

            // ConfigureAwait(false) lets the rest continue off the UI thread.
            await Task.WhenAll(this.backgroundTasks).ConfigureAwait(false);

            isConfigured = true;
        }

        protected override async Task ConfigureModulesAsync(
            ILifetimeScope scope,
            AppSettings appSettings,
            params IStartupModule[] modules)
        {
            var stringsService = scope.Resolve<IStringsService>();
            var pagesManager = scope.Resolve<IPagesManager>();
            // ConfigureModulesShared gets a callback that registers the pages of each module
            // assembly with the pages manager.
            this.ConfigureModulesShared(appSettings, stringsService, (assembly, module) => pagesManager.RegisterPages(assembly), modules);

            var connectionStateManager = scope.Resolve<IConnectionStateManager>();
            // The manager is initialized before its WhenConnectivityChanged stream is read.
            await connectionStateManager.InitializeAsync().ConfigureAwait(false);
            // StartWith puts the current NetworkAccess first, so an already sufficient connection
            // passes at once; otherwise this waits for the first change at or above
            // DesiredNetworkAccess. Xamarin.Essentials orders Unknown < None < Local <
            // ConstrainedInternet < Internet, so with Local desired, None waits and a later
            // Internet passes. If the stream ends without a match, FirstOrDefaultAsync yields a
            // default and configuration is fetched anyway.
            _ = await connectionStateManager
                .WhenConnectivityChanged
                .StartWith(Connectivity.NetworkAccess)
                .FirstOrDefaultAsync(a => a >= connectionStateManager.DesiredNetworkAccess);

            await this.GetAndRegisterConfigurationAsync(scope).ConfigureAwait(false);
        }

        /// <summary>
        /// Builds a new dictionary and assigns it as application.Resources, replacing any resources
        /// set earlier; the keys below are the names XAML uses to look these values up.
        /// </summary>
        protected virtual void LoadAppLevelResources(AppSettings appSettings)
        {
            var resourceDictionary = new ResourceDictionary();
            // A short-lived scope is enough here; the screen dimensions are copied into the
            // dictionary as values.
            using (var scope = AppContainer.Container.BeginLifetimeScope())
            {
                var screenDimensionManager = scope.Resolve<IScreenDimensionsManager>();

                resourceDictionary.Add("Strings", scope.Resolve<IStringsService>());
                resourceDictionary.Add("ScreenWidthDIu", screenDimensionManager.ScreenWidthDIu);
                resourceDictionary.Add("ScreenHeightDIu", screenDimensionManager.ScreenHeightDIu);
                resourceDictionary.Add("ScreenWidthPx", screenDimensionManager.ScreenWidthPx);
                resourceDictionary.Add("ScreenHeightPx", screenDimensionManager.ScreenHeightPx);
                resourceDictionary.Add("DeviceDensity", screenDimensionManager.DeviceDensity);
            }

            resourceDictionary.Add("AppSettings", appSettings);
            application.Resources = resourceDictionary;
        }

        /// <summary>
        /// Resolves IStartActions in a new scope that is disposed once its StartAppAsync finishes.
        /// </summary>
        public virtual async Task StartAppAsync()
        {
            Contract.Requires<ArgumentNullException>(this.isConfigured, "Please call method ConfigureEngine before using this method!");

            using (var scope = AppContainer.Container.BeginLifetimeScope())
            {
                IStartActions startActions = null;
                try
                {
                    startActions = scope.Resolve<IStartActions>();
                    await startActions.StartAppAsync(this);
                }
                catch (ComponentNotRegisteredException) when (startActions == null)
                {
                    // Reached only when resolving IStartActions itself failed; a missing
                    // registration thrown inside StartAppAsync still propagates, because
                    // startActions is then set.
                    Contract.Requires<ArgumentNullException>(startActions != null, "Register IStartAction implementation before calling this method");
                }
            }
        }

        /// <summary>
        /// Switches the root page to the given Page instance, disposing the old one first if it is
        /// IDisposable.
        /// </summary>
        public void SetAppMainPage(Page page)
        {
            // The lambda is an async Action, so Invoke returns at its first await; callers do not
            // wait for MainPageSet handlers, nor see their exceptions.
            Action setMainPageAction = async () =>
            {
                IDisposable disposable = this.application.MainPage as IDisposable;
                disposable?.Dispose();

                this.application.MainPage = page;

                if (MainPageSet != null)
                {
                    // Awaiting a multicast Task delegate awaits only the last handler's Task;
                    // earlier handlers are started but not awaited.
                    await MainPageSet(this);
                }
            };

            // While asleep the switch is stored in StateManager.OnResumeAction and this method
            // returns without changing the page.
            if (StateManager.IsSleeping)
            {
                StateManager.OnResumeAction = setMainPageAction;
                return;
            }

            setMainPageAction.Invoke();
        }

        /// <summary>
        /// Same as the overload below, with no navigation parameter.
        /// </summary>
        public async Task SetAppMainPageAsync(string pageKey)
        {
            await SetAppMainPageAsync(pageKey, null);
        }

        public async Task SetAppMainPageAsync(string pageKey, object navigationParameter)
        {
            // The isConfigured check sits inside the action, so a switch deferred while sleeping
            // is checked when it actually runs.
            Func<Task> setMainPageActionAsync = async () =>
            {
                Contract.Requires<ArgumentNullException>(this.isConfigured, "Please call method ConfigureEngine before using this method!");

                using (var scope = AppContainer.Container.BeginLifetimeScope())
                {
                    var navigationService = scope.Resolve<INavigationService>();
                    // Navigates to the page registered under pageKey, then clears the stack behind
                    // it when the root is a NavigationPage.
                    await navigationService.NavigationPages.NavigateToAsync(pageKey, navigationParameter, false);
                    this.ClearStack(navigationService);
                }

                if (MainPageSet != null)
                {
                    await MainPageSet(this);
                }
            };

            if (StateManager.IsSleeping)
            {
                // While asleep the action goes to StateManager.OnResumeActionAsync and the
                // returned Task completes without a page change.
                StateManager.OnResumeActionAsync = setMainPageActionAsync;
            }
            else
            {
                await setMainPageActionAsync();
            }
        }

        /// <summary>
        /// Same flow as the key-based overload, but navigates by page type and passes no parameter.
        /// </summary>
        public async Task SetAppMainPageAsync<TPage>()
            where TPage : Page
        {
            Func<Task> setMainPageActionAsync = async () =>
            {
                Contract.Requires<ArgumentNullException>(this.isConfigured, "Please call method ConfigureEngine before using this method!");

                using (var scope = AppContainer.Container.BeginLifetimeScope())
                {
                    var navigationService = scope.Resolve<INavigationService>();
                    await navigationService.NavigationPages.NavigateToAsync<TPage>(null, false);
                    this.ClearStack(navigationService);
                }

                if (MainPageSet != null)
                {
                    await MainPageSet(this);
                }
            };

            if (StateManager.IsSleeping)
            {
                StateManager.OnResumeActionAsync = setMainPageActionAsync;
            }
            else
            {
                await setMainPageActionAsync();
            }
        }
    }
}
