/*
 * Connects the watch-time limit to the player. It forwards timer start and stop for logged-in
 * users. When the limit manager raises WatchingLimitExceeded, it pauses playback and shows a PIN
 * dialog. canShowPinPopup and a one-slot semaphore skip exceeded events that arrive while a dialog
 * is pending and playback is paused. The subscription made in the constructor is removed in
 * Dispose.
 */
using VellaTix.Sdk.Abstractions.Services;
using System;
using System.Threading;
using System.Threading.Tasks;
using Xamarin.Essentials;

namespace VellaTix.Sdk.Portable.Services.Implementations
{
    public class WatchingLimitsPlayerManager : IWatchingLimitsPlayerManager, IDisposable
    {
        /// <summary>
        /// Lazy, so the player service is resolved only when the handler or the dialog first needs
        /// it.
        /// </summary>
        private readonly Lazy<IPlayerService> lazyPlayerService;
        private readonly IPinDialogService pinDialogService;
        private readonly IPlayerEventFactory playerEventFactory;
        private readonly IStringsService stringsService;
        private readonly IUserManager userManager;
        private readonly IWatchingLimitsManager watchingLimitsManager;
        private readonly SemaphoreSlim watchingLimitSemaphoreSlim = new SemaphoreSlim(1, 1);
        private bool canShowPinPopup = true;
        private bool disposed;
        private IPlayerService PlayerService => lazyPlayerService.Value;

        public WatchingLimitsPlayerManager(Lazy<IPlayerService> lazyPlayerService,
            IPinDialogService pinDialogService,
            IPlayerEventFactory playerEventFactory,
            IStringsService stringsService,
            IUserManager userManager,
            IWatchingLimitsManager watchingLimitsManager)
        {
            this.lazyPlayerService = lazyPlayerService;
            this.pinDialogService = pinDialogService;
            this.playerEventFactory = playerEventFactory;
            this.stringsService = stringsService;
            this.userManager = userManager;
            this.watchingLimitsManager = watchingLimitsManager;
            this.watchingLimitsManager.WatchingLimitExceeded += WatchingLimitsManager_WatchingLimitExceeded;
        }

        public bool IsWatchingLimitExceeded => watchingLimitsManager.IsWatchingLimitExceeded;

        /// <summary>
        /// Logged-out users never accumulate watched time through this path.
        /// </summary>
        public void StartLimitTimer()
        {
            if (!userManager.IsLoggedIn)
                return;

            watchingLimitsManager.StartLimitTimer();
        }

        public void StopLimitTimer()
        {
            if (!userManager.IsLoggedIn)
                return;

            watchingLimitsManager.StopLimitTimer();
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            if (disposed)
            {
                return;
            }

            // Set before unsubscribing, so a second Dispose call returns immediately.
            disposed = true;

            if (disposing)
            {
                watchingLimitsManager.WatchingLimitExceeded -= WatchingLimitsManager_WatchingLimitExceeded;
            }
        }

        private async void WatchingLimitsManager_WatchingLimitExceeded(object sender, bool e)
        {
            // The semaphore makes checking and clearing canShowPinPopup one step, since the event
            // is raised from timer threads and can arrive again before the dialog opens.
            await watchingLimitSemaphoreSlim.WaitAsync();

            // Skips only when a dialog is already pending and the player is not playing; the pause
            // in the dialog method makes later ticks fall into this case.
            if (!canShowPinPopup && !PlayerService.GetIsPlaying())
            {
                watchingLimitSemaphoreSlim.Release();
                return;
            }

            canShowPinPopup = false;
            watchingLimitSemaphoreSlim.Release();

            await DisplayPinDialogForWatchingLimitsAsync();
        }

        public async Task<bool> DisplayPinDialogForWatchingLimitsAsync()
        {
            // The pause runs on the main thread and completes before the dialog is shown.
            await MainThread.InvokeOnMainThreadAsync(() => PlayerService.Pause());

            var result = await pinDialogService.DisplayDialogAsync(
                    stringsService.Format("sdk.confirmYourPin"),
                    stringsService.Format("sdk.playbackLimitPinMessage").TrimEnd() +
                    " " + stringsService.Format("sdk.changePlaybackLimitMessage").TrimEnd() +
                    " " + stringsService.Format("sdk.settings"), stringsService.Format("sdk.ok"),
                    stringsService.Format("sdk.cancel"),
                    stringsService.Format("sdk.pin"),
                    async () =>
                    {
                        await Task.FromResult(0);
                        // StopLimitTimer runs before DisableWatchingLimit because it does nothing
                        // once the limit is disabled; playback resumes after the limit is cleared.
                        watchingLimitsManager.StopLimitTimer();
                        watchingLimitsManager.ResetWatchedTimeValue();
                        watchingLimitsManager.DisableWatchingLimit();
                        await PlayerService.ResumeAsync();
                    },
                    async () =>
                    {
                        await Task.FromResult(0);
                        // Both remaining callbacks tear down the player scope on the main thread
                        // without awaiting that work.
                        MainThread.BeginInvokeOnMainThread(async () =>
                        {
                            await playerEventFactory.ExecuteAsync("DestroyPlayerScope");
                        });
                    },
                    async () =>
                    {
                        await Task.FromResult(0);
                        MainThread.BeginInvokeOnMainThread(async () =>
                        {
                            await playerEventFactory.ExecuteAsync("DestroyPlayerScope");
                        });
                    },
                    false);

            // Re-enabled only after the dialog task finishes, so exceeded events raised meanwhile
            // are filtered by the check in the handler.
            canShowPinPopup = true;

            return result;
        }
    }
}
