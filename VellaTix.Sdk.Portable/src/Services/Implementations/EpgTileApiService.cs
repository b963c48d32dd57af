/*
 * Sends tile requests to the API. Each method writes the device platform codename into the
 * caller's args object, and the channel and now-on-TV methods also write the current token. It
 * then wraps the args with a relative endpoint path and the cancellation token and passes them to
 * the inherited httpClientService.
 */
using VellaTix.Sdk.Abstractions.Contracts.Messages;
using VellaTix.Sdk.Abstractions.Data;
using VellaTix.Sdk.Abstractions.Services;
using Autofac;

namespace VellaTix.Sdk.Portable.Services.Implementations
{
    public class EpgTileApiService : DordenorApiService, IEpgTileApiService
    {
        private readonly IDevicePlatform devicePlatform;
        private readonly ITokenManager tokenManager;

        public EpgTileApiService(AppSettings appSettings, IDevicePlatform devicePlatform, ITokenManager tokenManager, ILifetimeScope scope)
            : base(appSettings, scope)
        {
            this.devicePlatform = devicePlatform;
            this.tokenManager = tokenManager;
        }

        public System.Threading.Tasks.Task<ApiResponseWrapper<FilterChannelTilesResponse>> FilterChannelTilesAsync(
            FilterChannelTilesArgs args,
            System.Threading.CancellationToken cancellationToken = default)
        {
            // This writes into the caller's args object, so a reused instance keeps these values.
            // A null args throws NullReferenceException here, before any request is built.
            args.PlatformCodename = devicePlatform.PlatformCodename;
            // The token is read when the call is made, so a token that changes afterwards is not
            // seen by this request.
            args.Token = tokenManager.Token;

            var requestData = new ApiRequestData<FilterChannelTilesArgs>("EpgTile/FilterChannelTiles", args) {
                CancellationToken = cancellationToken
            };
            // The task is returned without being awaited, so the caller is the one that awaits the
            // response.
            return httpClientService.DoPostAsync<FilterChannelTilesArgs, FilterChannelTilesResponse>(requestData);
        }

        public System.Threading.Tasks.Task<ApiResponseWrapper<FilterProgramTilesResponse>> FilterProgramTilesAsync(
            FilterProgramTilesArgs args,
            System.Threading.CancellationToken cancellationToken = default)
        {
            // Only the platform codename is added here. No token is set on this request, unlike
            // the channel and now-on-TV calls.
            args.PlatformCodename = devicePlatform.PlatformCodename;
            var requestData = new ApiRequestData<FilterProgramTilesArgs>("EpgTile/FilterProgramTiles", args) {
                CancellationToken = cancellationToken
            };
            return httpClientService.DoPostAsync<FilterProgramTilesArgs, FilterProgramTilesResponse>(requestData);
        }

        public System.Threading.Tasks.Task<ApiResponseWrapper<GetTilesAvailableDaysResponse>> GetAvailableDaysAsync(
            GetTilesAvailableDaysArgs args,
            System.Threading.CancellationToken cancellationToken = default)
        {
            // As with program tiles, only the platform codename is stamped before posting.
            args.PlatformCodename = devicePlatform.PlatformCodename;

            var requestData = new ApiRequestData<GetTilesAvailableDaysArgs>("EpgTile/GetAvailableDays", args) {
                CancellationToken = cancellationToken
            };
            return httpClientService.DoPostAsync<GetTilesAvailableDaysArgs, GetTilesAvailableDaysResponse>(requestData);
        }

        public System.Threading.Tasks.Task<ApiResponseWrapper<FilterNowOnTvTilesResponse>> FilterNowOnTvTilesAsync(
            FilterNowOnTvTilesArgs args,
            System.Threading.CancellationToken cancellationToken = default)
        {
            args.PlatformCodename = devicePlatform.PlatformCodename;
            args.Token = tokenManager.Token;
            
            var requestData = new ApiRequestData<FilterNowOnTvTilesArgs>("EpgTile/FilterNowOnTvTiles", args) {
                CancellationToken = cancellationToken
            };
            // This call goes out through DoGetAsync, while the other three methods in this class
            // use DoPostAsync.
            return httpClientService.DoGetAsync<FilterNowOnTvTilesArgs, FilterNowOnTvTilesResponse>(requestData);
        }
    }
}
