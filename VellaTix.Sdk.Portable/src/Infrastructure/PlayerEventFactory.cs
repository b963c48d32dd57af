using System.Threading;
using System.Threading.Tasks;
using Autofac;
using Autofac.Features.Indexed;
using VellaTix.Sdk.Abstractions.Services;

namespace VellaTix.Sdk.Portable.Infrastructure
{
    /// <summary>
    /// Runs the player event registered under a key. A running event that can be cancelled by the
    /// new key is cancelled; a new event that may not follow the running one is skipped. While a
    /// player scope lives, the events are that scope's, so they act on the player shown.
    /// </summary>
    public class PlayerEventFactory : IPlayerEventFactory
    {
        private readonly ILifetimeScope scope;
        private readonly System.Lazy<IPlayerManagerService> playerManagerService;
        private readonly object sync = new object();
        private IPlayerEvent current;
        private CancellationTokenSource currentCancellation;

        public PlayerEventFactory(ILifetimeScope scope, System.Lazy<IPlayerManagerService> playerManagerService)
        {
            this.scope = scope;
            this.playerManagerService = playerManagerService;
        }

        private IIndex<string, TEvent> Events<TEvent>() where TEvent : IPlayerEvent
            => playerManagerService.Value.PlayerScopeIsLife
                ? playerManagerService.Value.Resolve<IIndex<string, TEvent>>()
                : scope.Resolve<IIndex<string, TEvent>>();

        public Task ExecuteAsync(string eventKey) => RunAsync<IPlayerEvent>(eventKey, (e, token) => e.ExecutePlayerEventAsync(token));

        /// <summary>
        /// The event registered with a parameter of the type (IPlayerEvent of T) gets the parameter;
        /// one registered without gets none.
        /// </summary>
        public Task ExecuteAsync<T>(string eventKey, T parameter) =>
            Events<IPlayerEvent<T>>().TryGetValue(eventKey, out _)
                ? RunAsync<IPlayerEvent<T>>(eventKey, (e, token) => e.ExecutePlayerEventAsync(token, parameter))
                : RunAsync<IPlayerEvent>(eventKey, (e, token) => e.ExecutePlayerEventAsync(token));

        private async Task RunAsync<TEvent>(string eventKey, System.Func<TEvent, CancellationToken, Task> run) where TEvent : IPlayerEvent
        {
            // With no player scope alive there is no player to destroy (its event needs the scope).
            if (eventKey == "DestroyPlayerScope" && !playerManagerService.Value.PlayerScopeIsLife)
                return;
            var events = Events<TEvent>();
            if (!events.TryGetValue(eventKey, out var playerEvent))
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
