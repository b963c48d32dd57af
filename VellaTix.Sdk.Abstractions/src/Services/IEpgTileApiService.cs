/*
 * Filters EPG channel, program and now-on-TV tiles and reads the available days, each result
 * wrapped in ApiResponseWrapper.
 */
namespace VellaTix.Sdk.Abstractions.Services
{
    using System.Threading;
    using System.Threading.Tasks;
    using Data;
    using Contracts.Messages;

    public interface IEpgTileApiService
    {
        /// <summary>
        /// Every call here accepts an optional CancellationToken that defaults to none, so a caller
        /// can abandon a pending request.
        /// </summary>
        Task<ApiResponseWrapper<FilterChannelTilesResponse>> FilterChannelTilesAsync(FilterChannelTilesArgs args, CancellationToken cancellationToken = default);

        Task<ApiResponseWrapper<FilterProgramTilesResponse>> FilterProgramTilesAsync(FilterProgramTilesArgs args, CancellationToken cancellationToken = default);

        Task<ApiResponseWrapper<GetTilesAvailableDaysResponse>> GetAvailableDaysAsync(GetTilesAvailableDaysArgs args, CancellationToken cancellationToken = default);
        
        Task<ApiResponseWrapper<FilterNowOnTvTilesResponse>> FilterNowOnTvTilesAsync(FilterNowOnTvTilesArgs args, CancellationToken cancellationToken = default);
    }
}
