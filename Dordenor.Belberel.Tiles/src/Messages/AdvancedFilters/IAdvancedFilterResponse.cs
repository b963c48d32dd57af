/*
 * Base contract for filter responses; Disabled has only a getter, so implementers decide how to
 * derive it.
 */
namespace Dordenor.Belberel.Tiles.Messages.AdvancedFilters
{
    public interface IAdvancedFilterResponse
    {
        bool HasMoreOptions { get; set; }
        bool Disabled { get; }
    }
}
