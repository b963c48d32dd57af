/*
 * Typed counterpart that takes an entity, or a query string with a language.
 */
using Dordenor.Search.Contracts.Messages;

namespace Dordenor.Search.Contracts
{
    public interface ISearchService<T>
        where T : class
    {
        void Put(T entity);

        IndexingSearchResult Search(string query, string language);
    }
}
