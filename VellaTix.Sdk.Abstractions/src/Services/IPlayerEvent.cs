/*
 * Runs a player event with a CancellationToken. Given another event key, it answers CanCancel and
 * CanInvokeAfter.
 */
using System.Threading;
using System.Threading.Tasks;

namespace VellaTix.Sdk.Abstractions.Services
{
    public interface IPlayerEvent
    {
        bool CanCancel(string playerEventKey);

        bool CanInvokeAfter(string playerEventKey);

        Task ExecutePlayerEventAsync(CancellationToken cancellationToken);
    }
}
