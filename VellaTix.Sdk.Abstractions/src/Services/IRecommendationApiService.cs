/*
 * One cancellable request for recommendation tiles, using externally aliased message types and
 * returning the response inside ApiResponseWrapper. The token parameter defaults to
 * default(CancellationToken), a token that never cancels, so callers may leave it out.
 */
using System.Threading;
using System.Threading.Tasks;
using VellaTix.Sdk.Abstractions.Contracts.Messages;
using VellaTix.Sdk.Abstractions.Data;
using GetRecommendationTilesArgs = Dordenor.Belberel.Tiles.Messages.GetRecommendationTilesArgs;
using GetRecommendationTilesResponse = Dordenor.Belberel.Tiles.Messages.GetRecommendationTilesResponse;

namespace VellaTix.Sdk.Abstractions.Services
{
	public interface IRecommendationApiService
	{
		/// <summary>
		/// Returns recommended tiles for Favorites recommendations
		/// </summary>
		Task<ApiResponseWrapper<GetRecommendationTilesResponse>> GetRecommendationTileIdsAsync(GetRecommendationTilesArgs args, CancellationToken cancellationToken = default);
	}
}
