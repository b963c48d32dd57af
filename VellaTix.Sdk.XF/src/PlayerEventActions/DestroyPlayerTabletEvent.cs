/*
 * Tears down the player on a tablet and only returns once that work has finished on the main
 * thread. It may first post a container-measurement reset, then records a "player.stop"
 * breadcrumb. The teardown itself is posted to the main thread while the method waits on a
 * zero-count semaphore. The posted lambda destroys the player, invokes the "DestroyPlayerScope"
 * action, turns off keep-screen-on and restores UI visibility. Any exception is stored in a local
 * that the waiting code rethrows once the semaphore is released.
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
    /// <summary>
    /// Tablet handler for destroying the player scope. It matches the phone version except that
    /// orientation is left unchanged.
    /// </summary>
    public class DestroyPlayerTabletEvent : BasePlayerEvent
    {
        private readonly IActionProvider actionProvider;
        private readonly IPlayerService playerService;
        private readonly IPlayerManagerServiceXf playerManagerService;
        private readonly IPlayerMeasurementsProvider playerMeasurementsProvider;
        private readonly IScreenService screenService;
        private readonly ISentryClient sentryClient;

        public DestroyPlayerTabletEvent(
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
            // The reset runs only when both ids are non-null and equal; e.g. page id "A" with
            // current asset "A" posts it, while a null or differing id skips it. The null check on
            // LastOpenedAssetPageId keeps the Equals call from throwing.
            if (playerManagerService.LastOpenedAssetPageId != null &&
                playerManagerService.CurrentAssetId != null &&
                playerManagerService.LastOpenedAssetPageId.Equals(playerManagerService.CurrentAssetId))
            {
                // Posted without awaiting, so ordering against the teardown below is not
                // guaranteed.
                MainThread.BeginInvokeOnMainThread(() =>
                    playerMeasurementsProvider.ResetContainerMeasurementsOnMainThread("Container"));
            }

            sentryClient.AddTrail(new Breadcrumb("player.stop"));
            // Starts at zero; the wait completes only when the main-thread lambda releases it.
            var mainThreadSemaphore = new SemaphoreSlim(0);
            // Set on the main thread inside the lambda's catch and read here only after WaitAsync
            // returns, which follows the Release in the lambda's finally.
            Exception mainThreadException = null;

            try
            {
                Device.BeginInvokeOnMainThread(async () =>
                {
                    try
                    {
                        // The destroy is awaited before the scope action is invoked; if either
                        // throws, the screen calls after them are skipped and the exception
                        // reaches the catch.
                        await playerService.DestroyAsync();
                        await actionProvider.InvokeAsync("DestroyPlayerScope");
                        screenService.KeepScreenOn(false);
                        screenService.RevertDefaultUiVisibility();
                    }
                    catch (Exception ex)
                    {
                        mainThreadException = ex;
                    }
                    finally
                    {
                        // Always released so the awaiting caller resumes; any failure is rethrown there.
                        mainThreadSemaphore.Release();
                    }
                });

                await mainThreadSemaphore.WaitAsync();

                if (mainThreadException != null)
                {
                    // Rethrows the original exception object with its main-thread stack trace
                    // preserved instead of wrapping it.
                    ExceptionDispatchInfo.Capture(mainThreadException).Throw();
                }
            }
            finally
            {
                // Runs whether the wait completed normally or the captured exception was rethrown.
                mainThreadSemaphore?.Dispose();
            }
        }
    }
}
