/*
 * Cancellable search by plain query string, returning the response directly rather than inside
 * ApiResponseWrapper.
 */
using System.Threading;
using System.Threading.Tasks;
using VellaTix.Sdk.Abstractions.Contracts.Messages;
using SearchResponse = Dordenor.Belberel.Tiles.Messages.SearchResponse;

namespace VellaTix.Sdk.Abstractions.Services
{
	public interface ISearchService
	{
		Task<SearchResponse> SearchAsync(string query, CancellationToken cancellationToken = default);
	}
}
