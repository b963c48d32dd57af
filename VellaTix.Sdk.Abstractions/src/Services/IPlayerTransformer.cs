/*
 * Sets a transform toward an expected player state, or cancels the current transform,
 * asynchronously.
 */
using System.Threading.Tasks;

namespace VellaTix.Sdk.Abstractions.Services
{
    public interface IPlayerTransformer
    {
        Task SetTransformAsync(string expectedPlayerState);

        Task CancelCurrentTransformAsync();
    }
}
