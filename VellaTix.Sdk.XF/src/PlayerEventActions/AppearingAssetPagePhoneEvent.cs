/*
 * Restores the player's on-page layout when the asset page appears on a phone, choosing one of two
 * paths from stored app data. All of the work runs inside one main-thread invocation. If no screen
 * sleep was recorded, or the orientation saved before sleep was portrait, the player returns to
 * the windowed layout with scaled container measurements. Otherwise it is put back into landscape
 * fullscreen, and the sleep flag is cleared.
 */
using System;
using System.Threading.Tasks;
using VellaTix.Sdk.Abstractions.Definitions;
using VellaTix.Sdk.Abstractions.Infrastructure;
using VellaTix.Sdk.Abstractions.Services;
using VellaTix.Sdk.Portable.Data;
using VellaTix.Sdk.Portable.Infrastructure;
using Xamarin.Essentials;

namespace VellaTix.Sdk.XF.PlayerEventActions
{
    public class AppearingAssetPagePhoneEvent : BasePlayerEvent
    {
        private readonly IAppDataContainer<CalleLinAppData> appDataContainer;
        private readonly IPlayerLayerContainer playerLayerContainer;
        private readonly IScreenService screenService;
        private readonly IChromecastService chromecastService;
        private readonly IPlayerMeasurementsProvider playerMeasurementsProvider;

        public AppearingAssetPagePhoneEvent(
            IPlayerLayerContainer playerLayerContainer,
            IScreenService screenService,
            IPlayerMeasurementsProvider playerMeasurementsProvider,
            IAppDataContainer<CalleLinAppData> appDataContainer,
            IChromecastService chromecastService)
        {
            this.playerLayerContainer = playerLayerContainer;
            this.screenService = screenService;
            this.playerMeasurementsProvider = playerMeasurementsProvider;
            this.appDataContainer = appDataContainer;
            this.chromecastService = chromecastService;
        }

        protected override async Task PlayerEventActionAsync()
        {
            await MainThread.InvokeOnMainThreadAsync(async () =>
            {
                // Portrait path. For example, DidScreenGoToSleep = true with
                // OrientationBeforeSleep = Landscape fails both tests and falls to the else
                // branch.
                if (!appDataContainer.Data.DidScreenGoToSleep || appDataContainer.Data.OrientationBeforeSleep == PageOrientation.Portrait)
                {
                    // While media is being cast, orientation stays locked to portrait instead of
                    // following the sensor.
                    if (chromecastService.IsCastingMedia)
                        screenService.SetOrientationPortrait();
                    else
                        screenService.SetOrientationSensor();
                    screenService.RevertDefaultUiVisibility();
                    // Container measurements are replaced by their scaled form before the Window
                    // transform is requested.
                    playerMeasurementsProvider.SetContainerMeasurements("Container",
                        playerMeasurementsProvider.GetScaledContainerMeasurements("Container"));

                    // While picture-in-picture is active, the layer's transform is left as it is.
                    if (!appDataContainer.Data.IsPictureInPictureActive)
                        await playerLayerContainer.SetTransformAsync("Window");
                }
                else
                {
                    // Landscape path. Sensor landscape is locked first and fullscreen is entered.
                    // The orientation is released to the full sensor only after the Fullscreen
                    // transform has been awaited.
                    screenService.SetOrientationSensorLandscape();
                    screenService.EnterFullscreenMode();
                    var transformTask = playerLayerContainer.SetTransformAsync("Fullscreen");
                    await WaitForActionAsync(transformTask);
                    screenService.SetOrientationSensor();
                    // Once the flag is cleared, the next appearance takes the portrait path unless
                    // a new sleep is recorded.
                    appDataContainer.Data.DidScreenGoToSleep = false;
                }
            }).ConfigureAwait(false);
        }
    }
}
