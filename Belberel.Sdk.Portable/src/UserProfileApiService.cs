/*
 * Requests the user's profile with a GET call, first stamping the arguments with this device's
 * platform codename. The HTTP client given to the base constructor is used through the base
 * class's field, and the response is returned still wrapped, with no handling here.
 */
using System.Threading.Tasks;
using VellaTix.Contracts.Messages;
using VellaTix.Sdk.Abstractions.Data;
using Dordenor.Sdk.Portable.Services.Implementations;
using VellaTix.Sdk.Abstractions.Services;

namespace Belberel.Sdk.Portable.Services.Implementations
{
	public class UserProfileApiService : DordenorApiService, IUserProfileApiService
	{
		/// <summary>
		/// Joined with the action name to form the relative target, here
		/// "VellaTixAccount/GetProfile".
		/// </summary>
		const string serviceCodename = "VellaTixAccount";
		private readonly IDevicePlatform devicePlatform;

		public UserProfileApiService(AppSettings appSettings, IHttpClientService httpClientService, IDevicePlatform devicePlatform) : base(httpClientService, appSettings)
		{
			this.devicePlatform = devicePlatform;
		}

		public async Task<ApiResponseWrapper<GetProfileResponse>> GetUserProfileAsync(GetProfileArgs args)
		{
			// Overwrites any platform codename the caller set on the args.
			args.PlatformCodename = this.devicePlatform.PlatformCodename;
			return await this.httpClientService.DoGetAsync<GetProfileArgs, GetProfileResponse>(new ApiRequestData<GetProfileArgs>()
			{
				ApiRequestArgs = args,
				TargetUrl = serviceCodename + "/GetProfile"
			});
		}
	}
}
