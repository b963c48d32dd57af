/*
 * Marker interface for a country filter response that adds nothing beyond IOptionsFilterResponse.
 */
namespace Dordenor.Belberel.Tiles.Messages.AdvancedFilters
{
    public interface ICountryAdvancedFilterResponse: IOptionsFilterResponse
    {
    }
}
