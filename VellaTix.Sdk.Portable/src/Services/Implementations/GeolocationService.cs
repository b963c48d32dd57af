/*
 * Reads the device location through Xamarin.Essentials on the main thread and records the result
 * and its time in the shared app data. Failures are reported to the geolocation error handler and
 * yield null. A permission failure makes this instance skip every later lookup.
 */
using System;
using System.Threading.Tasks;
using VellaTix.Sdk.Abstractions.Data;
using VellaTix.Sdk.Abstractions.Infrastructure;
using VellaTix.Sdk.Abstractions.Services;
using VellaTix.Sdk.Portable.Data;
using Xamarin.Essentials;

namespace VellaTix.Sdk.Portable.Services.Implementations
{
    public class GeolocationService : IGeolocationService
    {
        private const int geolocationTimeoutInSeconds = 30;

        /// <summary>
        /// Set only on PermissionException and never reset. After that, every call returns null at
        /// once, without updating LastKnownLocation or LocationTimestamp.
        /// </summary>
        private bool isPermissionDenied;

        protected readonly IGeolocationErrorHandler geolocationErrorsHandler;
        protected readonly IAppDataContainer<CalleLinAppData> appDataContainer;
        private readonly IServerTime serverTime;

        public GeolocationService(
            IAppDataContainer<CalleLinAppData> appDataContainer,
            IServerTime serverTime,
            IGeolocationErrorHandler geolocationErrorsHandler)
        {
            this.appDataContainer = appDataContainer;
            this.serverTime = serverTime;
            this.geolocationErrorsHandler = geolocationErrorsHandler;
        }

        public async Task<Location> GetLocationAsync(TimeSpan? timeout = null)
        {
            Location location = null;

            if (this.isPermissionDenied)
                return null;

            try {
                // The timeout defaults to 30 seconds when the caller passes none.
                GeolocationRequest request = new GeolocationRequest(GeolocationAccuracy.Best, (timeout ?? TimeSpan.FromSeconds(geolocationTimeoutInSeconds)));
                // The lookup runs on the main thread, and the lambda assigns the captured location
                // variable.
                await MainThread.InvokeOnMainThreadAsync(async () => location = await Geolocation.GetLocationAsync(request));

                // The timestamp is updated whenever the request completes without throwing, even
                // when the result is null or is later discarded as mocked.
                this.appDataContainer.Data.LocationTimestamp = this.serverTime.Now;

                // A location from a mock provider is treated as no location.
                if (location != null && location.IsFromMockProvider)
                    location = null;
            }
            catch (FeatureNotSupportedException) {
                await this.geolocationErrorsHandler.HandleErrorAsync(GeolocationErrors.FeatureNotSupported);
                location = null;
            }
            catch (FeatureNotEnabledException) {
                await this.geolocationErrorsHandler.HandleErrorAsync(GeolocationErrors.FeatureNotEnabledException);
                location = null;
            }
            catch (PermissionException) {
                await this.geolocationErrorsHandler.HandleErrorAsync(GeolocationErrors.PermissionException);
                this.isPermissionDenied = true;
                location = null;
            }
            catch (Exception) {
                await this.geolocationErrorsHandler.HandleErrorAsync(GeolocationErrors.UnknownException);
                location = null;
            }

            // Reached on success and after every handled failure, so a failed lookup overwrites
            // the previous location with null.
            this.appDataContainer.Data.LastKnownLocation = location;
            return location;
        }
    }
}
