/*
 * Lets a view animate to a player transform over a given duration, awaitably.
 */
using VellaTix.Sdk.Abstractions.Data;
using System.Threading.Tasks;

namespace VellaTix.Sdk.Abstractions.Infrastructure
{
    public interface IAnimateableView
    {
        Task AnimateTransformAsync(PlayerTransform transform, double duration);
    }
}
