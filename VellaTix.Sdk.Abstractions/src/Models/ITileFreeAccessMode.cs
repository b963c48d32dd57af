/*
 * A settable flag for free access to a tile.
 */
namespace VellaTix.Sdk.Abstractions.Models
{
    public interface ITileFreeAccessMode
    {
        bool IsFreeAccess { get; set; }
    }
}
