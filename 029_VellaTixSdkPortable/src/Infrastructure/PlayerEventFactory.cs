using System.Threading;
using System.Threading.Tasks;
using Autofac.Features.Indexed;
using VellaTix.Sdk.Abstractions.Services;

namespace VellaTix.Sdk.Portable.Infrastructure
{
    /// <summary>
    /// Runs the player event registered under a key. A running event that can be cancelled by the
    /// new key is cancelled; a new event that may not follow the running one is skipped.
    /// </summary>
    public class PlayerEventFactory : IPlayerEventFactory
    {
        private readonly IIndex<string, IPlayerEvent> playerEvents;
        private readonly object sync = new object();
        private IPlayerEvent current;
        private CancellationTokenSource currentCancellation;

        public PlayerEventFactory(IIndex<string, IPlayerEvent> playerEvents)
        {
            this.playerEvents = playerEvents;
        }

        public Task ExecuteAsync(string eventKey) => RunAsync(eventKey, (e, token) => e.ExecutePlayerEventAsync(token));

        public Task ExecuteAsync<T>(string eventKey, T parameter) =>
            RunAsync(eventKey, (e, token) => e is IPlayerEvent<T> typed ? typed.ExecutePlayerEventAsync(token, parameter) : e.ExecutePlayerEventAsync(token));

        private async Task RunAsync(string eventKey, System.Func<IPlayerEvent, CancellationToken, Task> run)
        {
            if (!playerEvents.TryGetValue(eventKey, out var playerEvent))
                return;

            CancellationTokenSource cancellation;
            lock (sync)
            {
                if (current != null)
                {
                    if (!current.CanInvokeAfter(eventKey))
                        return;
                    if (current.CanCancel(eventKey))
                        currentCancellation.Cancel();
                }
                cancellation = new CancellationTokenSource();
                current = playerEvent;
                currentCancellation = cancellation;
            }

            try
            {
                await run(playerEvent, cancellation.Token).ConfigureAwait(false);
            }
            finally
            {
                lock (sync)
                {
                    if (currentCancellation == cancellation)
                    {
                        current = null;
                        currentCancellation = null;
                    }
                }
                cancellation.Dispose();
            }
        }
    }
}
