/*
 * A view that applies a player transform at once.
 */
using VellaTix.Sdk.Abstractions.Data;

namespace VellaTix.Sdk.Abstractions.Infrastructure
{
    public interface ITransformableView
    {
        void SetTransform(PlayerTransform playerTransform);
    }
}
