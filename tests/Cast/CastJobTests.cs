using System;
using System.Linq;
using System.Threading;
using Android.Gms.Cast.Framework;
using Autofac;
using VellaTix.Sdk.Abstractions.Data;
using VellaTix.Sdk.Abstractions.LiveData;
using VellaTix.Sdk.Abstractions.Services;
using VellaTix.Sdk.XF.Controls;
using VellaTix.Sdk.XF.Droid.Controls;
using VellaTix.Sdk.XF.Services;
using Tests.Player;
using Xamarin.Forms.Platform.Android;
using Xunit;

namespace Tests.Cast
{
    /// <summary>
    /// Casting (jobs.md L1, L2), through the program as 001 joins it: the player's cast button (the
    /// Chromecast control's renderer on the Android stand-in) opens the route chooser; choosing the
    /// stand-in device starts a session, and the title playing is acquired for the cast and loaded
    /// on the device; the cast's track popups list the device's tracks and a choice switches the
    /// device's track.
    /// </summary>
    [Collection("Player")]
    public class CastJobTests
    {
        private readonly PlayerApp app;

        public CastJobTests(PlayerApp app) => this.app = app;

        private static SessionManager Sessions => CastContext.GetSharedInstance(null).SessionManager;

        private IChromecastService Cast => app.Container.Resolve<IChromecastService>();

        /// <summary>Plays the title, taps the cast button and chooses the device on the host's screen.</summary>
        private void CastWhilePlaying(string codename)
        {
            app.Play(app.Store(new AssetLiveData
            {
                Id = "vod-" + codename, Codename = codename, Title = codename, AssetType = AssetType.Vod, CanPlay = true, IsAllowedInRegion = true,
            }));

            var renderer = new ChromecastControlRenderer();
            UiLoop.Main.Invoke(() => renderer.SetElement(new ChromecastControl()));
            Assert.NotNull(renderer.Control);
            UiLoop.Main.Invoke(() => renderer.Control.PerformClick());
            Assert.Contains("Cast to", app.Screen());
            app.Tap("Living Room TV");
            for (var i = 0; i < 50 && Cast.Model.AudioTracks == null; i++)
                Thread.Sleep(100);
        }

        private void EndCast()
        {
            UiLoop.Main.Invoke(() => Sessions.EndCurrentSession(true));
            UiLoop.Main.WaitForIdle(TimeSpan.FromSeconds(2));
        }

        [Fact]
        public void ChoosingTheCastDevice_SendsThePlayingTitleToIt()
        {
            try
            {
                CastWhilePlaying("sea-stories");

                var device = Sessions.CurrentCastSession.RemoteMediaClient;
                Assert.StartsWith("http://media.example/vod/sea-stories/manifest.mpd?session=", device.MediaInfo.ContentId);
                Assert.True(device.IsPlaying);
                Assert.Equal("Living Room TV", Cast.ChromecastDeviceName);
                Assert.Equal("sea-stories", Cast.CurrentMediaCodename);
                Assert.True(Cast.IsCastingMedia);
            }
            finally
            {
                EndCast();
            }

            Assert.False(Cast.IsConnected);
        }

        [Fact]
        public void TheCastTrackPopups_ListTheDevicesTracks_AndAChoiceSwitchesTheDevicesTrack()
        {
            try
            {
                CastWhilePlaying("little-bear");
                var popups = app.Container.Resolve<INavigationService>().NavigationPopups;

                app.Run(() => popups.OpenPopupAsync("AudioSelectChromecast"));
                var audio = app.Screen();
                Assert.Contains("AudioSelectChromecastPage", audio);
                Assert.Contains("English", audio);
                app.Tap("português");
                Thread.Sleep(300);
                Assert.Contains(2L, Sessions.CurrentCastSession.RemoteMediaClient.MediaStatus.GetActiveTrackIds());

                app.Run(() => popups.OpenPopupAsync("SubtitleSelectChromecast"));
                Assert.Contains("SubtitleSelectChromecastPage", app.Screen());
                app.Tap("English");
                Thread.Sleep(300);
                Assert.Contains(101L, Sessions.CurrentCastSession.RemoteMediaClient.MediaStatus.GetActiveTrackIds());
            }
            finally
            {
                EndCast();
            }
        }
    }
}
