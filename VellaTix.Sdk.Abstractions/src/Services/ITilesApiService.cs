/*
 * Tile catalog requests, from plain and filtered tile lists to series, episode, category and
 * filter lookups. Each call is asynchronous, returns its response inside ApiResponseWrapper, and
 * takes a CancellationToken that defaults to a token that never cancels, so callers may leave it
 * out. Most argument and response types are aliased from external message namespaces. The rest
 * resolve through the VellaTix contract namespace imported above.
 */
using System.Threading;
using System.Threading.Tasks;
using VellaTix.Sdk.Abstractions.Contracts.Messages;
using VellaTix.Sdk.Abstractions.Data;
using GetTilesArgs = Dordenor.Belberel.Tiles.Messages.GetTilesArgs;
using GetTilesResponse = Dordenor.Belberel.Tiles.Messages.GetTilesResponse;
using GetTilesV2Args = Dordenor.Belberel.Tiles.Messages.GetTilesV2Args;
using GetTilesV2Response = Dordenor.Belberel.Tiles.Messages.GetTilesV2Response;
using GetSeriesDetailsArgs = Dordenor.Belberel.Tiles.Messages.GetSeriesDetailsArgs;
using GetSeriesDetailsResponse = Dordenor.Belberel.Tiles.Messages.GetSeriesDetailsResponse;
using GetCategoriesArgs = Dordenor.Belberel.Tiles.Messages.GetCategoriesArgs;
using GetCategoriesResponse = Dordenor.Belberel.Tiles.Messages.GetCategoriesResponse;
using GetEpisodesToPlayForSeriesArgs = Dordenor.Belberel.Tiles.Contracts.Messages.GetEpisodesToPlayForSeriesArgs;
using GetEpisodesToPlayForSeriesResponse = Dordenor.Belberel.Tiles.Contracts.Messages.GetEpisodesToPlayForSeriesResponse;

namespace VellaTix.Sdk.Abstractions.Services
{
	/// <summary>
	/// GetTilesAsync and GetTilesByOriginEntityId both return GetTilesResponse, so one
	/// result-handling path can serve either call. The versioned calls keep their own types:
	/// GetTilesV2Async returns GetTilesV2Response, and FilterTilesAsync takes FilterTilesV2Args,
	/// which is not among the aliases above. GetCategoriesAsync and GetAdvancedFiltersAsync return
	/// separate response types, so their results are not interchangeable with tile lists.
	/// </summary>
	public interface ITilesApiService
	{
		/// <summary>
		/// Returns filtered tiles
		/// </summary>
		Task<ApiResponseWrapper<FilterTilesV2Response>> FilterTilesAsync(FilterTilesV2Args args, CancellationToken cancellationToken = default);
		
		/// <summary>
		/// Returns series details
		/// </summary>
		Task<ApiResponseWrapper<GetSeriesDetailsResponse>> GetSeriesDetailsAsync(GetSeriesDetailsArgs args, CancellationToken cancellationToken = default);

		/// <summary>
		/// Returns episodes to play
		/// </summary>
		Task<ApiResponseWrapper<GetEpisodesToPlayForSeriesResponse>> GetEpisodesToPlayForSeriesAsync(GetEpisodesToPlayForSeriesArgs args, CancellationToken cancellationToken = default);

		/// <summary>
		/// Returns tiles
		/// </summary>
		Task<ApiResponseWrapper<GetTilesResponse>> GetTilesAsync(GetTilesArgs args, CancellationToken cancellationToken = default);
		
		/// <summary>
		/// Returns tiles
		/// </summary>
		Task<ApiResponseWrapper<GetTilesV2Response>> GetTilesV2Async(GetTilesV2Args args, CancellationToken cancellationToken = default);
		
		/// <summary>
		/// Returns tile
		/// </summary>
		Task<ApiResponseWrapper<GetTileResponse>> GetTileAsync(GetTileByIdArgs args, CancellationToken cancellationToken = default);

		/// <summary>
		/// Returns tiles by origin entity id
		/// </summary>
		Task<ApiResponseWrapper<GetTilesResponse>> GetTilesByOriginEntityId(GetTilesByOriginEntityIdArgs args, CancellationToken cancellationToken = default);

		/// <summary>
		/// Returns categories
		/// </summary>
		Task<ApiResponseWrapper<GetCategoriesResponse>> GetCategoriesAsync(GetCategoriesArgs args, CancellationToken cancellationToken = default);

		/// <summary>
		/// Returns advanced filters
		/// </summary>
		Task<ApiResponseWrapper<GetFiltersResponse>> GetAdvancedFiltersAsync(GetFilterArgs args, CancellationToken cancellationToken = default);
	}
}
