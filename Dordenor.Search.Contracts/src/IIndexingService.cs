/*
 * Declares the untyped indexing service, which stores a document or runs a search.
 */
using Dordenor.Search.Contracts.Messages;

namespace Dordenor.Search.Contracts
{
	public interface IIndexingService
	{
		void Put(PutArgs args);

		IndexingSearchResult Search(SearchArgs args);
	}
}
