using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Android.App;
using Android.Gms.Cast.Framework;
using Autofac;
using VellaTix.Sdk.Abstractions.Data;
using VellaTix.Sdk.Abstractions.Infrastructure;
using VellaTix.Sdk.Abstractions.LiveData;
using VellaTix.Sdk.Abstractions.Services;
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

        internal static SessionManager Sessions => CastContext.GetSharedInstance(null).SessionManager;

        private IChromecastService Cast => app.Container.Resolve<IChromecastService>();

        /// <summary>Plays the title, then taps the cast button and chooses the device.</summary>
        private void CastWhilePlaying(string codename)
        {
            app.Play(app.Store(Title(codename)));
            ChooseTheDevice(app);
            for (var i = 0; i < 50 && Cast.Model.AudioTracks == null; i++)
                Thread.Sleep(100);
        }

        internal static AssetLiveData Title(string codename) => new AssetLiveData
        {
            Id = "cast-" + codename, Codename = codename, Title = codename, AssetType = AssetType.Vod, CanPlay = true, IsAllowedInRegion = true,
        };

        /// <summary>
        /// The playing player goes fullscreen, whose top bar holds the cast button (the Chromecast control,
        /// drawn by its renderer); the button is tapped and the stand-in device chosen on the screen.
        /// </summary>
        internal static void ChooseTheDevice(PlayerApp app)
        {
            app.Run(() => app.Container.Resolve<IPlayerEventFactory>().ExecuteAsync("OnLandscapeOrientation"));
            var button = Views(Instrumentation.Activities.Last().Window.DecorView).OfType<ChromecastControlRenderer>().Select(r => r.Control).FirstOrDefault(c => c != null);
            Assert.NotNull(button);
            UiLoop.Main.Invoke(() => button.PerformClick());
            Assert.Contains("Cast to", app.Screen());
            app.Tap("Living Room TV");
        }

        private static IEnumerable<Android.Views.View> Views(Android.Views.View view)
            => new[] { view }.Concat(view is Android.Views.ViewGroup group ? Enumerable.Range(0, group.ChildCount).SelectMany(i => Views(group.GetChildAt(i))) : Enumerable.Empty<Android.Views.View>());

        internal static void EndCast()
        {
            UiLoop.Main.Invoke(() => Sessions.EndCurrentSession(true));
            UiLoop.Main.WaitForIdle(TimeSpan.FromSeconds(2));
            Thread.Sleep(500);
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

                // "Off", the first entry, switches the device's subtitles off.
                app.Run(() => popups.OpenPopupAsync("SubtitleSelectChromecast"));
                app.Tap("Off");
                Thread.Sleep(300);
                Assert.Equal(new[] { 2L }, Sessions.CurrentCastSession.RemoteMediaClient.MediaStatus.GetActiveTrackIds());
            }
            finally
            {
                EndCast();
            }
        }
    }
}
