/*
 * Sends the device's current platform codename to the server's platform endpoint as a GET request.
 * It returns the wrapped allowed-platform response without inspecting it. Transport and response
 * wrapping come from the inherited HTTP client service, and the updater interprets the result.
 */
using System.Threading.Tasks;
using Autofac;
using Beltetec.Portable.Contracts;
using VellaTix.Sdk.Abstractions.Data;
using VellaTix.Sdk.Abstractions.Services;
using VellaTix.Sdk.Portable.Services.Implementations;

namespace Beltetec.Portable.Services.Implementations
{
	public class BeltetecDevicePlatformApiService : DordenorApiService, IDevicePlatformApiService
	{
		private readonly IDevicePlatform devicePlatform;
		/// <summary>
		/// Forms the target path prefix, so the request goes to
		/// "DorvoRaExternalPlatform/GetPlatform".
		/// </summary>
		private readonly string serviceCodename = "DorvoRaExternalPlatform";

		public BeltetecDevicePlatformApiService(AppSettings appSettings, 
			ILifetimeScope scope, 
			IDevicePlatform devicePlatform) : base(appSettings, scope)
		{
			this.devicePlatform = devicePlatform;
		}
		
		public Task<ApiResponseWrapper<AllowedPlatformResponse>> GetPlatformCodename()
		{
			// Only the codename is set on the request arguments.
			var request = new GetAllowedPlatformArgs {PlatformCodename = devicePlatform.PlatformCodename};
			return httpClientService.DoGetAsync<GetAllowedPlatformArgs, AllowedPlatformResponse>(
				new ApiRequestData<GetAllowedPlatformArgs> {ApiRequestArgs = request, TargetUrl = serviceCodename + "/GetPlatform"});
		}
	}
}
