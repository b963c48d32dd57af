/*
 * Watching progress on top of timing and type; IsCurrent is read-only, so implementers must
 * compute it.
 */
namespace VellaTix.Sdk.Abstractions.Models
{
    public interface ITileProgress : ITileTiming, IAssetType
    {
        bool IsCurrent { get; }
        double ProgressSeconds { get; set; }
        double WatchingProgress { get; set; }
    }
}
