/*
 * One cancellable search request, using externally aliased message types and returning the
 * response inside ApiResponseWrapper. The token defaults to one that never cancels.
 */
using System.Threading;
using System.Threading.Tasks;
using VellaTix.Sdk.Abstractions.Contracts.Messages;
using VellaTix.Sdk.Abstractions.Data;
using SearchArgs = Dordenor.Belberel.Tiles.Messages.SearchArgs;
using SearchResponse = Dordenor.Belberel.Tiles.Messages.SearchResponse;

namespace VellaTix.Sdk.Abstractions.Services
{
	public interface ISearchApiService
	{
		Task<ApiResponseWrapper<SearchResponse>> SearchAsync(SearchArgs args, CancellationToken cancellationToken = default);
	}
}
