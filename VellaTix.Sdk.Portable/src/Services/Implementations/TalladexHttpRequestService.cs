/*
 * Extends the base request preparation by adding the device's coordinates as X-Geo-Lat and
 * X-Geo-Lng headers to selected API calls. This happens only when the configuration enables
 * geolocation restriction. A call qualifies when its URI text contains any of the listed method
 * names. For AcquireContent, a last-known location stored in app data is reused when present; any
 * other qualifying call asks the geolocation service for a fresh position. When no location is
 * obtained, the request is sent without the headers.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;
using VellaTix.Sdk.Abstractions.Services;
using VellaTix.Sdk.Portable.Services.Implementations;
using VellaTix.Sdk.Portable.Data;
using Xamarin.Essentials;

namespace VellaTix.Sdk.Portable.Services.Implementations
{
    public class TalladexHttpRequestService : HttpRequestService
    {
        protected readonly IAppDataContainer<CalleLinAppData> appDataContainer;
        protected readonly IConfigurationContainer<TalladexSdkConfiguration> configurationContainer;
        protected readonly IGeolocationService geolocationService;

        /// <summary>
        /// Forces a dot as the decimal separator, so a latitude is sent as "50.0755" even on
        /// devices whose culture writes "50,0755".
        /// </summary>
        private readonly NumberFormatInfo numberFormatInfo = new NumberFormatInfo() { NumberDecimalSeparator = "." };

        /// <summary>
        /// Entries are matched by case-sensitive substring against the request URI text. Any URI
        /// containing, for example, "BuyOnline" anywhere qualifies.
        /// </summary>
        private readonly List<string> allowedApiMethods = new List<string>()
        {
            "VellaTixBootstrap",
            "AcquireContent",
            "CheckGeolocalization",
            "BuyExternal",
            "BuyOnline",
        };

        public TalladexHttpRequestService(
            IAppDataContainer<CalleLinAppData> appDataContainer,
            IConfigurationContainer<TalladexSdkConfiguration> configurationContainer,
            Dordenor.Sdk.Abstractions.Services.ILocalizationService localizationService,
            IGeolocationService geolocationService)
            : base(localizationService)
        {
            this.appDataContainer = appDataContainer;
            this.configurationContainer = configurationContainer;
            this.geolocationService = geolocationService;
        }

        public override async Task<HttpRequestMessage> PrepareRequestMessageAsync(HttpRequestMessage request)
        {
            // The base preparation runs first, and the headers go onto the message it returns, not
            // onto the incoming request.
            HttpRequestMessage httpRequest = await base.PrepareRequestMessageAsync(request);

            // OriginalString is the text the Uri was built from, so the substring test works the
            // same for relative and absolute URIs.
            var apiMethod = request.RequestUri.OriginalString;

            if (this.configurationContainer.Configuration.IsGeolocationRestrictionEnabled &&
                this.allowedApiMethods.Any(a => apiMethod.Contains(a)))
            {
                var location = await this.GetLocationAsync(apiMethod);

                if (location != null)
                {
                    httpRequest.Headers.Add("X-Geo-Lat", location.Latitude.ToString(numberFormatInfo));
                    httpRequest.Headers.Add("X-Geo-Lng", location.Longitude.ToString(numberFormatInfo));
                }
            }

            return httpRequest;
        }

        private async Task<Location> GetLocationAsync(string apiMethod)
        {
            // A stored location short-circuits only AcquireContent. With none stored, that call
            // falls through to a live lookup like the others.
            if (apiMethod.Contains("AcquireContent") && this.appDataContainer.Data.LastKnownLocation != null)
            {
                return this.appDataContainer.Data.LastKnownLocation;
            }

            return await geolocationService.GetLocationAsync();
        }
    }
}
