using System.Linq;
using System.Threading;
using Autofac;
using VellaTix.Sdk.Abstractions.Services;
using Tests.Player;
using Xunit;

namespace Tests.Cast
{
    /// <summary>
    /// The rules casting rests on: with a session on, Play sends the next title to the device and not
    /// to the phone's player; a title the user has no rights to is refused and nothing is cast; the
    /// session's end ends the cast.
    /// </summary>
    [Collection("Player")]
    public class CastRulesTests
    {
        private readonly PlayerApp app;

        public CastRulesTests(PlayerApp app) => this.app = app;

        private IChromecastService Cast => app.Container.Resolve<IChromecastService>();

        [Fact]
        public void WithASessionOn_PlayCastsTheTitle_AndTheRefusedOneReachesNoDevice()
        {
            try
            {
                app.Play(app.Store(CastJobTests.Title("the-long-road")));
                CastJobTests.ChooseTheDevice(app);
                Assert.True(Cast.IsConnected);

                // Another title played while the session is on.
                app.Play(app.Store(CastJobTests.Title("laugh-out-loud")));
                var device = CastJobTests.Sessions.CurrentCastSession.RemoteMediaClient;
                for (var i = 0; i < 50 && device.MediaInfo?.ContentId.Contains("laugh-out-loud") != true; i++)
                    Thread.Sleep(100);
                Assert.StartsWith("http://media.example/vod/laugh-out-loud/manifest.mpd?session=", device.MediaInfo.ContentId);
                Assert.DoesNotContain("laugh-out-loud", app.Device?.CurrentMediaItem?.Uri ?? "");

                // midnight-train is in the premium product, which anna has not bought.
                app.Play(app.Store(CastJobTests.Title("midnight-train")));
                Thread.Sleep(1000);
                Assert.DoesNotContain(device.Loaded, media => media.ContentId.Contains("midnight-train"));
                Assert.Contains("You have no rights to watch this title. Buy it to watch it. (9504)", app.Screen());
                app.Tap("OK");
            }
            finally
            {
                CastJobTests.EndCast();
            }
        }

        [Fact]
        public void TheSessionsEnd_EndsTheCast()
        {
            app.Play(app.Store(CastJobTests.Title("the-long-road")));
            CastJobTests.ChooseTheDevice(app);
            for (var i = 0; i < 50 && !Cast.IsCastingMedia; i++)
                Thread.Sleep(100);
            Assert.True(Cast.IsCastingMedia);

            CastJobTests.EndCast();

            Assert.False(Cast.IsConnected);
            Assert.False(Cast.IsCastingMedia);
            Assert.Null(Cast.Model.AudioTracks);
        }
    }
}
