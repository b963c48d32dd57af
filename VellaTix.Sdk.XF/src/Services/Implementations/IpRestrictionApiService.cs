using System.Threading.Tasks;
using Autofac;
using VellaTix.Sdk.Abstractions.Contracts.Messages;
using VellaTix.Sdk.Abstractions.Data;
using VellaTix.Sdk.Abstractions.Services;
using VellaTix.Sdk.Portable.Services.Implementations;

namespace VellaTix.Sdk.XF.Services.Implementations
{
    /// <summary>
    /// Asks the "IpRestriction" endpoint which operations (watch, purchase) the user's location
    /// allows; the request service adds the device's position to this call when geolocation
    /// restriction is on.
    /// </summary>
    public class IpRestrictionApiService : DordenorApiService, IIpRestrictionApiService
    {
        private readonly IDevicePlatform devicePlatform;
        private readonly string serviceCodename = "IpRestriction";

        public IpRestrictionApiService(AppSettings appSettings, IDevicePlatform devicePlatform, ILifetimeScope scope) : base(appSettings, scope)
        {
            this.devicePlatform = devicePlatform;
        }

        public Task<ApiResponseWrapper<CheckGeolocalizationResponse>> CheckGeolocalizationAsync()
        {
            var args = new CheckGeolocalizationArgs { PlatformCodename = devicePlatform.PlatformCodename };
            return httpClientService.DoGetAsync<CheckGeolocalizationArgs, CheckGeolocalizationResponse>(
                new ApiRequestData<CheckGeolocalizationArgs>($"{serviceCodename}/CheckGeolocalization", args));
        }

        private class CheckGeolocalizationArgs
        {
            public string PlatformCodename { get; set; }
        }
    }
}
