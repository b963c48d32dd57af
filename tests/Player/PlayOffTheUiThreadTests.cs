using System;
using System.Threading;
using System.Threading.Tasks;
using VellaTix.Sdk.Abstractions.Data;
using VellaTix.Sdk.Abstractions.LiveData;
using VellaTix.Sdk.Abstractions.Services;
using Xamarin.Forms.Platform.Android;
using Xunit;

namespace Tests.Player
{
    /// <summary>
    /// Play from a title's page goes on off the UI thread once the PIN check's server call has
    /// answered, while the player posts the title's details to the UI thread: a busy UI thread
    /// (a loaded device) must not stop the title from playing.
    /// </summary>
    [Collection("Player")]
    public class PlayOffTheUiThreadTests
    {
        private readonly PlayerApp app;

        public PlayOffTheUiThreadTests(PlayerApp app) => this.app = app;

        [Fact]
        public void APlayGoingOnOffTheUiThread_WhileTheUiThreadIsBusy_PlaysTheTitle()
        {
            var id = app.Store(new AssetLiveData
            {
                Id = "vod-late-ui", Codename = "laugh-out-loud", Title = "Laugh Out Loud", AssetType = AssetType.Vod, CanPlay = true, IsAllowedInRegion = true,
            });
            app.Run(() => app.Players.BeginPlayerScopeAsync());
            using var busy = new ManualResetEventSlim();
            UiLoop.Main.Post(() => busy.Wait(TimeSpan.FromSeconds(10)));
            var play = Task.Run(() => app.Players.Resolve<IPlayAssetService>().PlayAssetAsync(id));
            Task.WhenAny(play, Task.Delay(2000)).Wait();
            busy.Set();

            Assert.True(play.Wait(TimeSpan.FromSeconds(10)));
            Assert.StartsWith("http://media.example/vod/laugh-out-loud/manifest.mpd?session=1-", app.Device.CurrentMediaItem.Uri);
        }
    }
}
