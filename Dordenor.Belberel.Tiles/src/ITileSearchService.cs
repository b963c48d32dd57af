/*
 * Single search operation mapping SearchArgs to a SearchResponse.
 */
using Dordenor.Belberel.Tiles.Messages;

namespace Dordenor.Belberel.Tiles
{
    public interface ITileSearchService
    {
        SearchResponse Search(SearchArgs args);
    }

}
