/*
 * Asks the server which platform codename the device may use and, on success, writes it into the
 * shared device platform object. The API service sends the current codename and the response
 * handler decides whether the reply counts as success. The success callback both stores the new
 * codename and sets the result flag.
 */
using System.Threading.Tasks;
using Beltetec.Portable.Contracts;
using VellaTix.Sdk.Abstractions.Services;

namespace Beltetec.Portable.Services
{
	public class BeltetecDevicePlatformUpdater : IDevicePlatformUpdater
	{
		private readonly IDevicePlatform devicePlatform;
		private readonly Implementations.IDevicePlatformApiService devicePlatformApiService;
		private readonly IResponseHandler responseHandler;

		public BeltetecDevicePlatformUpdater(IDevicePlatform devicePlatform, 
			Implementations.IDevicePlatformApiService devicePlatformApiService,
			IResponseHandler responseHandler)
		{
			this.devicePlatform = devicePlatform;
			this.devicePlatformApiService = devicePlatformApiService;
			this.responseHandler = responseHandler;
		}
		
		public async Task<bool> GetPlatformFromServer()
		{
			var response = await devicePlatformApiService.GetPlatformCodename().ConfigureAwait(false);
			// Stays false unless the handler runs the success callback, so a failed response
			// leaves the existing codename as it was and returns false.
			var isSuccess = false;
			await responseHandler.HandleAsync(response, 
					() =>
					{
						var platformResponse = response.ApiResponse;
						devicePlatform.PlatformCodename = platformResponse.AllowedPlatform;
						isSuccess = true;
					})
				.ConfigureAwait(false);
			return isSuccess;
		}
	}
}
