/*
 * A read-only navigation parameter for a tile, typed as the concrete BelberelNavigationModel.
 */
namespace VellaTix.Sdk.Abstractions.Models
{
    public interface ITileNavigation
    {
        BelberelNavigationModel AssetNavigationParameter { get; }
    }
}
