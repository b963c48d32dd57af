using Autofac;
using Dordenor.Common.Messages;
using Dordenor.Sdk.Abstractions.Data;
using Dordenor.Sdk.Abstractions.Services;
using System.Threading.Tasks;

namespace Dordenor.Sdk.Portable.Services.Implementations
{
    /// <summary>
    /// Common api calls service.
    /// </summary>
    public class CommonApiService : DordenorApiService, ICommonApiService
    {
        private readonly IDevicePlatform devicePlatform;

        /// <summary>
        /// Initializes a new instance of the <see cref="CommonApiService"/> class.
        /// </summary>
        /// <param name="appSettings">Application settings data.</param>
        /// <param name="devicePlatform">Current device platform.</param>
        public CommonApiService(AppSettings appSettings, IDevicePlatform devicePlatform, ILifetimeScope scope) : base(appSettings, scope)
        {
            this.devicePlatform = devicePlatform;
        }

        /// <summary>
        /// Get common features and general configuration.
        /// </summary>
        /// <returns>App configuration.</returns>
        public async Task<ApiResponseWrapper<GetSettingsResponse>> GetConfigurationAsync(GetSettingsArgs args)
        {
            // Overwrites any platform codename the caller set, so the backend always receives the
            // current device's platform.
            args.PlatformCodename = devicePlatform.PlatformCodename;
            return await httpClientService.DoPostAsync<GetSettingsArgs, GetSettingsResponse>(
                 new ApiRequestData<GetSettingsArgs>()
                 {
                     ApiRequestArgs = args,
                     TargetUrl = "Configuration/GetSettings"
                 }).ConfigureAwait(false);
        }
    }
}
