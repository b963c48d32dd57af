/*
 * Asks the "Epg" endpoint for updated data with a GET. The method builds its own args, which carry
 * only the device platform codename and no token.
 */
using Autofac;
using VellaTix.Sdk.Abstractions.Contracts.Messages;
using VellaTix.Sdk.Abstractions.Data;
using VellaTix.Sdk.Abstractions.Services;
using System.Threading.Tasks;

namespace VellaTix.Sdk.Portable.Services.Implementations
{
    public class RealTimeEpgApiService : DordenorApiService, IRealTimeEpgApiService
    {
        private readonly IDevicePlatform devicePlatform;
        private readonly string serviceCodename = "Epg";

        public RealTimeEpgApiService(AppSettings appSettings, ILifetimeScope scope, IDevicePlatform devicePlatform) : base(appSettings, scope)
        {
            this.devicePlatform = devicePlatform;
        }


        public Task<ApiResponseWrapper<GetUpdatedDataResponse>> GetUpdateData()
        {
            // The args are built fresh on every call, so the method takes no input and changes
            // nothing the caller owns.
            var request = new GetUpdatedDataArgs
            {
                PlatformCodename = devicePlatform.PlatformCodename
            };


            return httpClientService.DoGetAsync<GetUpdatedDataArgs, GetUpdatedDataResponse>(
                new ApiRequestData<GetUpdatedDataArgs>($@"{serviceCodename}/GetUpdatedData", request));
        }

    }
}
