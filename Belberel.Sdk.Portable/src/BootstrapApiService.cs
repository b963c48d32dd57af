/*
 * Fetches bootstrap data and server time from the bootstrap service. BootstrapAsync and
 * BootstrapFallbackAsync share one request builder and differ only in the response type they
 * deserialise. The Dordenor interface members reuse the same builder and cast the wrapper to the
 * Dordenor type. GetServerTimeAsync goes to the same service without waiting for connectivity.
 */
using System;
using System.Reactive.Linq;
using System.Threading.Tasks;
using Autofac;
using Dordenor.Common;
using VellaTix.Sdk.Abstractions.Contracts.Messages;
using VellaTix.Sdk.Portable.Services.Implementations;
using VellaTix.Sdk.Abstractions.Data;
using VellaTix.Sdk.Abstractions.Services;
using Xamarin.Essentials;
using MobileManagementResponse = Dordenor.Sdk.Abstractions.Data.MobileManagementResponse;
using Plugin.Settings;
using DordenorData = Dordenor.Sdk.Abstractions.Data;
using DordenorServices = Dordenor.Sdk.Abstractions.Services;

namespace Belberel.Sdk.Portable.Services.Implementations
{
	/// <summary>
	/// Registers the device with the bootstrap service, waiting for internet connectivity before
	/// sending the request. Serves the Dordenor interface too, which the bootstrap configuration
	/// managers take.
	/// </summary>
	public class BootstrapApiService : DordenorApiService, IBootstrapApiService, DordenorServices.IBootstrapApiService
	{
		private readonly IConnectionStateManager connectionStateManager;

		private readonly IDevicePlatform devicePlatform;

		private readonly IExtendedDeviceInfo deviceInfo;

		/// <summary>
		/// Prefix of every target URL, for example "VellaTixBootstrap/Bootstrap".
		/// </summary>
		private readonly string serviceCodename = "VellaTixBootstrap";

		public BootstrapApiService(ILifetimeScope scope, AppSettings appSettings, IConnectionStateManager connectionStateManager, IDevicePlatform devicePlatform, IExtendedDeviceInfo deviceInfo)
			: base(appSettings, scope)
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

		async Task<DordenorData.ApiResponseWrapper<VellaTix.Contracts.Messages.BootstrapResponse>> DordenorServices.IBootstrapApiService.BootstrapAsync()
		{
			// Explicit implementation, reached only through the Dordenor interface; it requests
			// that interface's response type and casts the wrapper.
			return (DordenorData.ApiResponseWrapper<VellaTix.Contracts.Messages.BootstrapResponse>)await BootstrapInternalAsync<VellaTix.Contracts.Messages.BootstrapResponse>();
		}

		async Task<DordenorData.ApiResponseWrapper<MobileManagementResponse>> DordenorServices.IBootstrapApiService.BootstrapFallbackAsync()
		{
			// Reuses the public fallback method, so both interfaces send the same request.
			return (DordenorData.ApiResponseWrapper<MobileManagementResponse>)await BootstrapFallbackAsync();
		}

		public async Task<ApiResponseWrapper<GetServerTimeResponse>> GetServerTimeAsync()
		{
			return await httpClientService.DoGetAsync<object, GetServerTimeResponse>(new ApiRequestData<object>
			{
				TargetUrl = serviceCodename + "/GetServerTime"
			});
		}

		private async Task<ApiResponseWrapper<TServiceResponse>> BootstrapInternalAsync<TServiceResponse>() where TServiceResponse : ServiceResponse
		{
			BootstrapArgs args = new BootstrapArgs
			{
				PlatformCodename = devicePlatform.PlatformCodename,
				GeneralDeviceType = MapDeviceType(deviceInfo.Idiom),
				IsJailbreakOrRooted = deviceInfo.IsRooted,
				OperatingSystem = deviceInfo.Platform.ToString(),
				VersionOs = deviceInfo.Version?.ToString(),
				Model = deviceInfo.Model,
				AppVersion = appSettings.AppVersion
			};
			// A tag saved in the app's settings takes precedence over the configured one; if the
			// result is blank, ApplicationTag is left unset.
			string fromSettings = CrossSettings.Current.GetValueOrDefault("applicationTag", appSettings.ApplicationTag);
			if (!string.IsNullOrWhiteSpace(fromSettings))
			{
				args.ApplicationTag = fromSettings;
			}
			await connectionStateManager.CheckInternetConnectionAsync();
			// StartWith feeds the current state first, so an already connected device continues at
			// once; otherwise it waits until connectivity reaches the desired access.
			await connectionStateManager.WhenConnectivityChanged.StartWith(Connectivity.NetworkAccess).FirstOrDefaultAsync(a => a >= connectionStateManager.DesiredNetworkAccess);
			return await httpClientService.DoGetAsync<BootstrapArgs, TServiceResponse>(new ApiRequestData<BootstrapArgs>
			{
				ApiRequestArgs = args,
				TargetUrl = serviceCodename + "/Bootstrap"
			});
		}

		/// <summary>
		/// Idioms other than tablet and phone are sent as Unknown (the device types have no watch).
		/// </summary>
		private GeneralDeviceType MapDeviceType(DeviceIdiom idiom)
		{
			GeneralDeviceType result = GeneralDeviceType.Unknown;
			// Matches on the idiom's name.
			switch (idiom.ToString())
			{
			case "Tablet":
				result = GeneralDeviceType.Tablet;
				break;
			case "Phone":
				result = GeneralDeviceType.Smartphone;
				break;
			}
			return result;
		}
	}
}
