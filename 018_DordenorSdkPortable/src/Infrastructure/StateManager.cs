using System;
using System.Threading.Tasks;

namespace Dordenor.Sdk.Portable.Infrastructure
{
    /// <summary>
    /// The app's one sleep/resume state is kept in the VellaTix SDK's StateManager, which the
    /// VellaTix parts read; this one forwards to it (as AppContainer does).
    /// </summary>
    public static class StateManager
    {
        /// <summary>
        /// Raises this class's events when the VellaTix StateManager pauses or resumes the app.
        /// </summary>
        static StateManager()
        {
            VellaTix.Sdk.Portable.Infrastructure.StateManager.AppPaused.Subscribe(_ => AppPaused?.Invoke());
            VellaTix.Sdk.Portable.Infrastructure.StateManager.AppResumed.Subscribe(_ => AppResumed?.Invoke());
        }

        public static void InitStateManager() => VellaTix.Sdk.Portable.Infrastructure.StateManager.InitStateManager();

        public static event Action AppResumed;

        public static event Action AppPaused;

        public static Func<Task> OnResumeActionAsync
        {
            get => VellaTix.Sdk.Portable.Infrastructure.StateManager.OnResumeActionAsync;
            set => VellaTix.Sdk.Portable.Infrastructure.StateManager.OnResumeActionAsync = value;
        }

        public static Action OnResumeAction
        {
            get => VellaTix.Sdk.Portable.Infrastructure.StateManager.OnResumeAction;
            set => VellaTix.Sdk.Portable.Infrastructure.StateManager.OnResumeAction = value;
        }

        public static bool IsSleeping
        {
            get => VellaTix.Sdk.Portable.Infrastructure.StateManager.IsSleeping;
            set => VellaTix.Sdk.Portable.Infrastructure.StateManager.IsSleeping = value;
        }

        public static void OnSleep() => VellaTix.Sdk.Portable.Infrastructure.StateManager.OnSleep();

        public static Task OnResumeAsync() => VellaTix.Sdk.Portable.Infrastructure.StateManager.OnResumeAsync();

    }
}
