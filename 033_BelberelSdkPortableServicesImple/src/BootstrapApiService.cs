using System;
using System.Reactive.Linq;
using System.Threading.Tasks;
using Dordenor.Common;
using VellaTix.Contracts.Messages;
using Dordenor.Sdk.Abstractions.Data;
using Dordenor.Sdk.Abstractions.Services;
using Dordenor.Sdk.Portable.Services.Implementations;
using Dordenor.Video.Devices.Messages;
using Belberel.Sdk.Abstractions.Data;
using Belberel.Sdk.Abstractions.Services;
using Plugin.DeviceInfo.Abstractions;
using Plugin.Settings;

namespace Belberel.Sdk.Portable.Services.Implementations
{
	/// <summary>
	/// Registers the device with the bootstrap service, waiting for internet connectivity before
	/// sending the request.
	/// </summary>
	public class BootstrapApiService : DordenorApiService, IBootstrapApiService
	{
		private readonly IConnectionStateManager connectionStateManager;

		private readonly IDevicePlatform devicePlatform;

		private readonly IExtendedDeviceInfo deviceInfo;

		private readonly string serviceCodename = "VellaTixBootstrap";

		public BootstrapApiService(IHttpClientService httpClientService, Dordenor.Sdk.Abstractions.Data.AppSettings appSettings, IConnectionStateManager connectionStateManager, IDevicePlatform devicePlatform, IExtendedDeviceInfo deviceInfo)
			: base(httpClientService, appSettings)
		{
			this.connectionStateManager = connectionStateManager;
			this.devicePlatform = devicePlatform;
			this.deviceInfo = deviceInfo;
		}

		public async Task<ApiResponseWrapper<BootstrapResponse>> BootstrapAsync()
		{
			return await BootstrapInternalAsync<BootstrapResponse>();
		}

		public async Task<ApiResponseWrapper<MobileManagementResponse>> BootstrapFallbackAsync()
		{
			return await BootstrapInternalAsync<MobileManagementResponse>();
		}

		private async Task<ApiResponseWrapper<TServiceResponse>> BootstrapInternalAsync<TServiceResponse>() where TServiceResponse : ServiceResponse
		{
			BootstrapArgs args = new BootstrapArgs
			{
				PlatformCodename = devicePlatform.PlatformCodename,
				GeneralDeviceType = MapDeviceType(deviceInfo.Idiom),
				IsJailbreakOrRooted = deviceInfo.IsRooted,
				OperatingSystem = deviceInfo.Platform.ToString(),
				VersionOs = deviceInfo.Version,
				Model = deviceInfo.Model,
				AppVersion = appSettings.AppVersion
			};
			// A tag stored in settings overrides the app default; a blank value leaves
			// ApplicationTag unset.
			string fromSettings = CrossSettings.Current.GetValueOrDefault("applicationTag", appSettings.ApplicationTag);
			if (!string.IsNullOrWhiteSpace(fromSettings))
			{
				args.ApplicationTag = fromSettings;
			}
			await connectionStateManager.CheckInternetConnectionAsync();
			// StartWith feeds the current state first, so an already connected device continues at
			// once; otherwise it waits until connectivity reports true.
			await connectionStateManager.WhenConnectivityChanged.StartWith(connectionStateManager.IsConnectedToInternet).FirstOrDefaultAsync((bool a) => a);
			return await httpClientService.DoGetAsync<BootstrapArgs, TServiceResponse>(new ApiRequestData<BootstrapArgs>
			{
				ApiRequestArgs = args,
				TargetUrl = serviceCodename + "/Bootstrap"
			});
		}

		/// <summary>
		/// Idioms other than watch, tablet and phone are sent as Unknown.
		/// </summary>
		private GeneralDeviceType MapDeviceType(Idiom idiom)
		{
			GeneralDeviceType result = GeneralDeviceType.Unknown;
			switch (idiom)
			{
			case Idiom.Watch:
				result = GeneralDeviceType.Watch;
				break;
			case Idiom.Tablet:
				result = GeneralDeviceType.Tablet;
				break;
			case Idiom.Phone:
				result = GeneralDeviceType.Smartphone;
				break;
			}
			return result;
		}
	}
}
