using Autofac;
using System;
using System.Reactive.Linq;
using System.Threading.Tasks;
using VellaTix.Sdk.Abstractions.Services;
using VellaTix.Sdk.Portable.Sentry.Utilities;
using Xamarin.Essentials;

namespace VellaTix.Sdk.Portable.Infrastructure
{
    // The VellaTix copy of Dordenor.Sdk.Portable.Infrastructure.StateManager (018): the app's sleep/resume state.
    public static class StateManager
    {
        private static IStatePlatformManager statePlatformManager;
        private static IConnectionStateManager connectionStateManager;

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

        public static event Action AppResumed;

        public static event Action AppPaused;

        public static Func<Task> OnResumeActionAsync { get; set; }

        public static Action OnResumeAction { get; set; }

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

            AppPaused?.Invoke();
        }

        public static async Task OnResumeAsync()
        {
            IsSleeping = false;

            BreadcrumbUtil.LogBreadcrumb(new Sentry.Data.Breadcrumb("app.resume"));
            if (connectionStateManager != null)
            {
                await connectionStateManager.CheckInternetConnectionAsync();
                var isConnected = await connectionStateManager.WhenConnectivityChanged.StartWith(Connectivity.NetworkAccess).FirstOrDefaultAsync(
                    x => x >= connectionStateManager.DesiredNetworkAccess);
            }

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

            statePlatformManager?.OnResume();

            AppResumed?.Invoke();
        }

    }
}
