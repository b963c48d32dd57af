
using VellaTix.Sdk.Abstractions.Controllers;
using VellaTix.Sdk.Abstractions.Services;

using System;
using System.Threading;
using System.Threading.Tasks;

namespace Belberel.Sdk.Portable.Services.Implementations
{
    public class WatchingLimitsPlayerManager : IWatchingLimitsPlayerManager, IDisposable
    {
        #region Properties

        private IPlayerController PlayerController
        {
            get
            {
                return this.lazyPlayerController.Value;
            }
        }
        #endregion
        #region Fields

        private readonly Lazy<IPlayerController> lazyPlayerController;
        private readonly IWatchingLimitsManager watchingLimitsManager;
        private readonly IPinDialogService pinDialogService;
        private readonly IStringsService stringsService;
        private readonly IThreadService threadService;
        private readonly IPlayerEventFactory playerEventFactory;
        private readonly SemaphoreSlim watchingLimitSemaphoreSlim = new SemaphoreSlim(initialCount: 1, maxCount: 1);
        private bool canShowPinPopup = true;
        private bool disposed;

        #endregion
        #region Ctor

        public WatchingLimitsPlayerManager(IWatchingLimitsManager watchingLimitsManager,
            Lazy<IPlayerController> lazyPlayerController,
            IPinDialogService pinDialogService,
            IStringsService stringsService,
            IThreadService threadService,
            IPlayerEventFactory playerEventFactory)
        {
            this.watchingLimitsManager = watchingLimitsManager;
            this.watchingLimitsManager.WatchingLimitExceeded += this.WatchingLimitsManager_WatchingLimitExceeded;
            this.lazyPlayerController = lazyPlayerController;

            this.pinDialogService = pinDialogService;
            this.stringsService = stringsService;
            this.threadService = threadService;
            this.playerEventFactory = playerEventFactory;
        }

        #endregion

        #region Public functions

        public void StartLimitTimer()
        {
            watchingLimitsManager.StartLimitTimer();
        }

        public void StopLimitTimer()
        {
            watchingLimitsManager.StopLimitTimer();
        }

        public void Dispose()
        {

            this.Dispose(disposing: true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {

            if (disposed)
            {

                return;
            }

            if (disposing)
            {
                this.watchingLimitsManager.WatchingLimitExceeded -= this.WatchingLimitsManager_WatchingLimitExceeded;
            }

            disposed = true;
        }

        #endregion

        #region Private functions

        private async void WatchingLimitsManager_WatchingLimitExceeded(object sender, bool e)
        {
            await watchingLimitSemaphoreSlim.WaitAsync();
            if (!this.canShowPinPopup && !this.PlayerController.GetIsPlaying())
            {
                watchingLimitSemaphoreSlim.Release();
                return;
            }
            this.canShowPinPopup = false;
            watchingLimitSemaphoreSlim.Release();

            await DisplayPinDialogForWatchingLimitsAsync();
        }
        private async Task DisplayPinDialogForWatchingLimitsAsync()
        {
            this.PlayerController.Pause();

            await this.pinDialogService.DisplayDialogAsync(
                title: this.stringsService.Format("sdk.confirmYourPin"),
                message: $"{this.stringsService.Format("sdk.playbackLimitPinMessage").TrimEnd()} {this.stringsService.Format("sdk.changePlaybackLimitMessage").TrimEnd()} {this.stringsService.Format("sdk.settings")}",
                positiveText: this.stringsService.Format("sdk.ok"),
                negativeText: this.stringsService.Format("sdk.cancel"),
                pinHint: this.stringsService.Format("sdk.pin"),
                confirmAction: async () =>
                {
                    await Task.FromResult(0);
                    canShowPinPopup = false;
                    watchingLimitsManager.StopLimitTimer();
                    watchingLimitsManager.ResetWatchedTimeValue();
                    watchingLimitsManager.DisableWatchingLimit();
                    await this.PlayerController.ResumeAsync();
                },
                denyAction: async () =>
                {
                    await Task.FromResult(0);
                    threadService.BeginInvokeOnMainThread(
                        async () =>
                        {
                            await this.playerEventFactory.ExecuteAsync("DestroyPlayerScope");
                        });
                },
                dismissAction: async () =>
                {
                    await Task.FromResult(0);
                    threadService.BeginInvokeOnMainThread(
                        async () =>
                        {
                            await this.playerEventFactory.ExecuteAsync("DestroyPlayerScope");
                        });
                }
            );
        }

        #endregion
    }
}
