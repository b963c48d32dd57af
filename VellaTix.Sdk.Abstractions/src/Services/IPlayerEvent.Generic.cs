/*
 * Extends IPlayerEvent with an execute overload that also passes a typed parameter.
 */
using System.Threading;
using System.Threading.Tasks;

namespace VellaTix.Sdk.Abstractions.Services
{
    public interface IPlayerEvent<T> : IPlayerEvent
    {
        Task ExecutePlayerEventAsync(CancellationToken cancellationToken, T parameter);
    }
}
