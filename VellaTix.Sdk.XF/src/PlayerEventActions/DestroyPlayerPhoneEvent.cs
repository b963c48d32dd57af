/*
 * Destroys the player on a phone, running the teardown on the main thread while the caller waits
 * for it to finish. The measurement reset is posted first and is not awaited, so it is not
 * synchronized with the teardown. Device.BeginInvokeOnMainThread returns nothing to await. A
 * SemaphoreSlim starting at zero therefore signals completion, and any captured exception is
 * rethrown on the calling side after the wait.
 */
using System;
using System.Runtime.ExceptionServices;
using System.Threading;
using System.Threading.Tasks;
using VellaTix.Sdk.Abstractions.Services;
using VellaTix.Sdk.Portable.Infrastructure;
using VellaTix.Sdk.Portable.Services;
using VellaTix.Sdk.Portable.Sentry.Data;
using VellaTix.Sdk.XF.Services;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace VellaTix.Sdk.XF.PlayerEventActions
{
    public class DestroyPlayerPhoneEvent : BasePlayerEvent
    {
        private readonly IActionProvider actionProvider;
        private readonly IPlayerService playerService;
        private readonly IPlayerManagerServiceXf playerManagerService;
        private readonly IPlayerMeasurementsProvider playerMeasurementsProvider;
        private readonly IScreenService screenService;
        private readonly ISentryClient sentryClient;

        public DestroyPlayerPhoneEvent(
            IActionProvider actionProvider,
            IPlayerService playerService,
            IPlayerManagerServiceXf playerManagerService,
            IPlayerMeasurementsProvider playerMeasurementsProvider,
            IScreenService screenService,
            ISentryClient sentryClient)
        {
            this.actionProvider = actionProvider;
            this.playerService = playerService;
            this.playerManagerService = playerManagerService;
            this.playerMeasurementsProvider = playerMeasurementsProvider;
            this.screenService = screenService;
            this.sentryClient = sentryClient;
        }

        protected override async Task PlayerEventActionAsync()
        {
            // The id comparison runs on the calling thread; only the reset itself is posted to the
            // main thread.
            if (playerManagerService.LastOpenedAssetPageId != null &&
                playerManagerService.CurrentAssetId != null &&
                playerManagerService.LastOpenedAssetPageId.Equals(playerManagerService.CurrentAssetId))
            {
                MainThread.BeginInvokeOnMainThread(() =>
                    playerMeasurementsProvider.ResetContainerMeasurementsOnMainThread("Container"));
            }

            sentryClient.AddTrail(new Breadcrumb("player.stop"));
            // With an initial count of 0, WaitAsync does not complete until the main-thread lambda
            // calls Release.
            var mainThreadSemaphore = new SemaphoreSlim(0);
            // Written only inside the main-thread lambda and read only after the wait completes.
            Exception mainThreadError = null;

            try
            {
                // The async lambda becomes a void-returning delegate, so its exceptions cannot
                // reach this method directly. They are caught inside and handed over through
                // mainThreadError.
                Device.BeginInvokeOnMainThread(async () =>
                {
                    try
                    {
                        await playerService.DestroyAsync();
                        // Unlike the close handlers, this awaits the DestroyPlayerScope action
                        // instead of invoking ClosePlayer.
                        await actionProvider.InvokeAsync("DestroyPlayerScope");
                        screenService.SetOrientationPortrait();
                        screenService.KeepScreenOn(false);
                        screenService.RevertDefaultUiVisibility();
                    }
                    catch (Exception e)
                    {
                        mainThreadError = e;
                    }
                    finally
                    {
                        // Release is always reached, so WaitAsync completes even if a step
                        // above throws; the exception is rethrown after the wait.
                        mainThreadSemaphore.Release();
                    }
                });

                await mainThreadSemaphore.WaitAsync();

                if (mainThreadError != null)
                {
                    // ExceptionDispatchInfo rethrows the original exception with its original
                    // stack trace, not wrapped in another exception.
                    ExceptionDispatchInfo.Capture(mainThreadError).Throw();
                }
            }
            finally
            {
                // When the wait has completed, the lambda has already released the semaphore
                // before it is disposed here.
                mainThreadSemaphore?.Dispose();
            }
        }
    }
}
