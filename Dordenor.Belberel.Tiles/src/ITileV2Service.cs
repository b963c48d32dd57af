/*
 * Version two tile operations: filtering and listing tiles, listing filters and filter
 * autocomplete, each taking an args message.
 */
using Dordenor.Belberel.Tiles.Messages;


namespace Dordenor.Belberel.Tiles
{
    public interface ITileV2Service
    {
        FilterTilesV2Response FilterTilesV2(FilterTilesV2Args args);
        GetTilesV2Response GetTilesV2(GetTilesV2Args args);

        GetFiltersResponse GetFilters(GetFilterArgs args);

        GetFilterAutocompleteResponse GetFilterAutocomplete(GetFilterAutocompleteArgs GetFilterAutocomplete);

    }
}
