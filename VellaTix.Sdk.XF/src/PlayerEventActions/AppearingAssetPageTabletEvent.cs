/*
 * Restores the windowed player layout when the asset page appears on a tablet. Unlike the phone
 * version, it changes no orientation and checks no sleep state. It exits early while
 * picture-in-picture is active. Otherwise, on the main thread, it reverts UI visibility, applies
 * the scaled container measurements and awaits the Window transform.
 */
using System;
using System.Threading.Tasks;
using VellaTix.Sdk.Abstractions.Infrastructure;
using VellaTix.Sdk.Abstractions.Services;
using VellaTix.Sdk.Portable.Data;
using VellaTix.Sdk.Portable.Infrastructure;
using Xamarin.Essentials;

namespace VellaTix.Sdk.XF.PlayerEventActions
{
    public class AppearingAssetPageTabletEvent : BasePlayerEvent
    {
        private readonly IPlayerLayerContainer playerLayerContainer;
        private readonly IScreenService screenService;
        private readonly IPlayerMeasurementsProvider playerMeasurementsProvider;
        private readonly IAppDataContainer<CalleLinAppData> appDataContainer;

        public AppearingAssetPageTabletEvent(
            IPlayerLayerContainer playerLayerContainer,
            IScreenService screenService,
            IPlayerMeasurementsProvider playerMeasurementsProvider,
            IAppDataContainer<CalleLinAppData> appDataContainer)
        {
            this.playerLayerContainer = playerLayerContainer;
            this.screenService = screenService;
            this.playerMeasurementsProvider = playerMeasurementsProvider;
            this.appDataContainer = appDataContainer;
        }

        protected override async Task PlayerEventActionAsync()
        {
            // This check runs before any main-thread dispatch, so in picture-in-picture nothing is
            // touched at all.
            if (appDataContainer.Data.IsPictureInPictureActive)
                return;

            await MainThread.InvokeOnMainThreadAsync(async () =>
            {
                screenService.RevertDefaultUiVisibility();
                // Measurements are set before the transform is awaited, in the same order as the
                // phone path.
                playerMeasurementsProvider.SetContainerMeasurements("Container",
                    playerMeasurementsProvider.GetScaledContainerMeasurements("Container"));
                await playerLayerContainer.SetTransformAsync("Window");
            });
        }
    }
}
