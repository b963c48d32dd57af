/*
 * Tracks the app lifecycle. OnSleep and OnResumeAsync update the locked IsSleeping flag, log a
 * Sentry breadcrumb, notify the optional platform state manager and push a Unit through the paused
 * or resumed subject. On resume, the OnResumeActionAsync and OnResumeAction callbacks each run
 * once and are then cleared.
 */
using Autofac;
using System;
using System.Reactive;
using System.Reactive.Linq;
using System.Reactive.Subjects;
using System.Threading.Tasks;
using Dordenor.Sdk.Abstractions.Services;
using Dordenor.Sdk.Portable.Sentry.Utilities;
using Xamarin.Essentials;

namespace Dordenor.Sdk.Portable.Infrastructure
{
    public static class StateManager
    {
        private static IStatePlatformManager statePlatformManager;
        private static IConnectionStateManager connectionStateManager;

        /// <summary>
        /// Resolves both managers once and keeps them after the scope closes; if the container is
        /// not built yet, both stay null, and resume then skips the connectivity wait.
        /// </summary>
        public static void InitStateManager()
        {
            if (AppContainer.Container != null)
            {
                using (var scope = AppContainer.Container.BeginLifetimeScope())
                {
                    statePlatformManager = scope.ResolveOptional<IStatePlatformManager>();
                    connectionStateManager = scope.Resolve<IConnectionStateManager>();
                }
            }
        }

        /// <summary>
        /// Subjects do not replay, so subscribers added after an event never receive it.
        /// </summary>
        private static readonly Subject<Unit> appResumed = new Subject<Unit>();

        private static readonly Subject<Unit> appPaused = new Subject<Unit>();

        // The VellaTix parts (PlayerManagerService) subscribe to these.
        public static IObservable<Unit> AppResumed => appResumed;

        public static IObservable<Unit> AppPaused => appPaused;

        /// <summary>
        /// Set by the first page (home list of lists / now on TV) once its content has loaded.
        /// </summary>
        public static bool FirstPageLoaded { get; set; }

        public static Func<Task> OnResumeActionAsync { get; set; }

        public static Action OnResumeAction { get; set; }

        /// <summary>
        /// Reads and writes both go through locker, so threads see a consistent flag.
        /// </summary>
        public static bool IsSleeping
        {
            get
            {
                bool result;
                lock (locker)
                {
                    result = isSleeping;
                }
                return result;
            }

            set
            {
                lock (locker)
                {
                    isSleeping = value;
                }
            }
        }

        private static bool isSleeping = false;

        private static readonly object locker = new object();

        public static void OnSleep()
        {
            IsSleeping = true;

            BreadcrumbUtil.LogBreadcrumb(new Sentry.Data.Breadcrumb("app.sleep"));

            statePlatformManager?.OnSleep();

            appPaused.OnNext(Unit.Default);
        }

        public static async Task OnResumeAsync()
        {
            IsSleeping = false;

            BreadcrumbUtil.LogBreadcrumb(new Sentry.Data.Breadcrumb("app.resume"));
            if (connectionStateManager != null)
            {
                await connectionStateManager.CheckInternetConnectionAsync();
                // StartWith supplies the current network state first, so a connected device
                // continues at once, while an offline one waits for a connectivity change that
                // reaches DesiredNetworkAccess.
                var isConnected = await connectionStateManager.WhenConnectivityChanged.StartWith(Connectivity.NetworkAccess).FirstOrDefaultAsync(
                    x => x >= connectionStateManager.DesiredNetworkAccess);
            }

            // The async callback runs before the synchronous one, and each is cleared after it
            // runs, so it fires on a single resume only.
            if (OnResumeActionAsync != null)
            {
               await OnResumeActionAsync.Invoke();
               OnResumeActionAsync = null;
            }

            if (OnResumeAction != null)
            {
                OnResumeAction.Invoke();
                OnResumeAction = null;
            }

            // AppResumed subscribers are notified last, after the callbacks and the platform
            // manager.
            statePlatformManager?.OnResume();

            appResumed.OnNext(Unit.Default);
        }

    }
}
