/*
 * Exposes one read-only tile model for a custom indicator.
 */
using VellaTix.Sdk.Abstractions.Models;

namespace VellaTix.Sdk.Abstractions.Infrastructure
{
    public interface IPaginationContentCustomIndicator
    {
        IBaseTileModel CustomIndicatorTile { get; }
    }
}
