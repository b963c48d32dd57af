// The app's sleep/resume state is one: the Dordenor StateManager (read by the bootstrap) forwards to the
// VellaTix one (read by the IP monitor, the player and the pages).
using System.Threading.Tasks;
using Xunit;
using DordenorState = Dordenor.Sdk.Portable.Infrastructure.StateManager;
using VellaTixState = VellaTix.Sdk.Portable.Infrastructure.StateManager;

namespace Tests.DordenorSdk
{
    // The app state is global: run apart from the other tests, which read IsSleeping (e.g. playback).
    [CollectionDefinition(nameof(StateManagerTests), DisableParallelization = true)]
    public class StateManagerCollection
    {
    }

    [Collection(nameof(StateManagerTests))]
    public class StateManagerTests
    {
        [Fact]
        public async Task SleepAndResumeAreSeenThroughBothStateManagers()
        {
            var paused = 0;
            var resumedActions = 0;
            System.Action onPaused = () => paused++;
            DordenorState.AppPaused += onPaused;
            try
            {
                VellaTixState.OnSleep();
                Assert.True(DordenorState.IsSleeping);
                Assert.Equal(1, paused);

                // The bootstrap defers its page change to the resume while the app sleeps.
                DordenorState.OnResumeAction = () => resumedActions++;
                await VellaTixState.OnResumeAsync();
                Assert.False(DordenorState.IsSleeping);
                Assert.Equal(1, resumedActions);
                Assert.Null(DordenorState.OnResumeAction);
            }
            finally
            {
                DordenorState.AppPaused -= onPaused;
                VellaTixState.IsSleeping = false;
            }
        }
    }
}
