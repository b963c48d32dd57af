using System.Reactive.Linq;
using System.Threading.Tasks;
using Autofac;
using Dordenor.Common;
using Dordenor.Sdk.Abstractions.Data;
using Dordenor.Sdk.Abstractions.Services;
using Dordenor.Sdk.Portable.Infrastructure;
using Dordenor.Video.Devices.Messages;
using VellaTix.Contracts.Messages;
using Xamarin.Essentials;

namespace Dordenor.Sdk.Portable.Services.Implementations
{
    /// <summary>
    /// The start call: GET VellaTixBootstrap/Bootstrap with the device's description, sent once the
    /// device is connected. The fallback reads the same endpoint as a version check only.
    /// </summary>
    public class BootstrapApiService : DordenorApiService, IBootstrapApiService
    {
        private const string ServiceCodename = "VellaTixBootstrap";

        private readonly IConnectionStateManager connectionStateManager;
        private readonly IDevicePlatform devicePlatform;
        private readonly IDeviceInfo deviceInfo;

        public BootstrapApiService(
            AppSettings appSettings,
            ILifetimeScope scope,
            IConnectionStateManager connectionStateManager,
            IDevicePlatform devicePlatform,
            IDeviceInfo deviceInfo) : base(appSettings, scope)
        {
            this.connectionStateManager = connectionStateManager;
            this.devicePlatform = devicePlatform;
            this.deviceInfo = deviceInfo;
        }

        public Task<ApiResponseWrapper<BootstrapResponse>> BootstrapAsync()
        {
            return BootstrapInternalAsync<BootstrapResponse>();
        }

        public Task<ApiResponseWrapper<MobileManagementResponse>> BootstrapFallbackAsync()
        {
            return BootstrapInternalAsync<MobileManagementResponse>();
        }

        private async Task<ApiResponseWrapper<TResponse>> BootstrapInternalAsync<TResponse>() where TResponse : ServiceResponse
        {
            var args = new BootstrapArgs
            {
                PlatformCodename = devicePlatform.PlatformCodename,
                AppVersion = appSettings.AppVersion,
                GeneralDeviceType = MapDeviceType(deviceInfo.Idiom),
                IsJailbreakOrRooted = deviceInfo.IsRooted,
                Model = deviceInfo.Model,
                OperatingSystem = deviceInfo.Platform.ToString(),
                VersionOs = deviceInfo.Version?.ToString()
            };

            // A tag stored on the device overrides the app's own; a blank one leaves it unset.
            var applicationTag = Preferences.Get(DordenorSdkConstants.AppSettingsKeys.ApplicationTagKey, appSettings.ApplicationTag);
            if (!string.IsNullOrWhiteSpace(applicationTag))
            {
                args.ApplicationTag = applicationTag;
            }

            await connectionStateManager.CheckInternetConnectionAsync().ConfigureAwait(false);
            await connectionStateManager.WhenConnectivityChanged
                .StartWith(Connectivity.NetworkAccess)
                .FirstOrDefaultAsync(access => access >= connectionStateManager.DesiredNetworkAccess);

            return await httpClientService.DoGetAsync<BootstrapArgs, TResponse>(new ApiRequestData<BootstrapArgs>
            {
                ApiRequestArgs = args,
                TargetUrl = ServiceCodename + "/Bootstrap"
            }).ConfigureAwait(false);
        }

        private static GeneralDeviceType MapDeviceType(DeviceIdiom idiom)
        {
            if (idiom == DeviceIdiom.Phone)
            {
                return GeneralDeviceType.Smartphone;
            }

            if (idiom == DeviceIdiom.Tablet)
            {
                return GeneralDeviceType.Tablet;
            }

            return GeneralDeviceType.Unknown;
        }
    }
}
