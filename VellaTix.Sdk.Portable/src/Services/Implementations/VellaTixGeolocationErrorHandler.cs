/*
 * Turns a geolocation error into a localized alert and serves both the Dordenor and the VellaTix
 * handler interfaces. The VellaTix interface forwards its call by casting its enum through int.
 * Each handled error picks string keys for the title and message, and then one alert with an OK
 * button is shown.
 */
using Dordenor.Sdk.Abstractions.Data;
using Dordenor.Sdk.Abstractions.Services;
using System.Threading.Tasks;

namespace VellaTix.Sdk.Portable.Services.Implementations
{
    public class VellaTixGeolocationErrorHandler : IGeolocationErrorHandler, VellaTix.Sdk.Abstractions.Services.IGeolocationErrorHandler
    {
        private readonly IAlertService alertService;
        private readonly IStringsService stringsService;

        public VellaTixGeolocationErrorHandler(IAlertService alertService, IStringsService stringsService)
        {
            this.alertService = alertService;
            this.stringsService = stringsService;
        }

        /// <summary>The VellaTix error enum has the same values as the Dordenor one.</summary>
        Task VellaTix.Sdk.Abstractions.Services.IGeolocationErrorHandler.HandleErrorAsync(VellaTix.Sdk.Abstractions.Data.GeolocationErrors error)
            => HandleErrorAsync((GeolocationErrors)(int)error);

        public async Task HandleErrorAsync(GeolocationErrors error)
        {
            // The title stays empty for every error except OutsideGeofence. Both title and message
            // stay empty for enum values that no case names, and those values still get an alert.
            string title = string.Empty;
            string message = string.Empty;

            switch (error)
            {
                case GeolocationErrors.Unknown:
                    message = stringsService.Format("sdk.unknownErrorGlobal");
                    break;
                case GeolocationErrors.OutsideGeofence:
                    title = stringsService.Format("sdk.geofencingTitleMobile");
                    message = stringsService.Format("sdk.geofencingTextMobile");
                    break;
                // These two states return before any alert is shown.
                case GeolocationErrors.NotYetInitialized:
                case GeolocationErrors.PositionComputationInProgress:
                    return;
                case GeolocationErrors.NoLocationSignal:
                    message = stringsService.Format("sdk.noGpsSignal");
                    break;
            }
            // The OK button text is localized as well, and the method completes only once the
            // alert service's task completes.
            await alertService.DisplayAlertAsync(title, message, stringsService.Format("sdk.ok"));
        }
    }
}
