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
    /// Casting, through the program as 001 joins it: the player's cast button (the
    /// Chromecast control's renderer on the Android stand-in) opens the route chooser; choosing the
    /// stand-in device starts a session, and the title playing is acquired for the cast and loaded
    /// on the device; the title's page shows the cast and its controls act on the device; the
    /// cast's options open its track popups, which list the device's tracks, and a choice switches
    /// the device's track.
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
            Id = "cast-" + codename, Codename = codename, Title = codename, AssetType = AssetType.Vod, CanPlay = true, IsAllowedInRegion = true, DurationSeconds = 3300,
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
        public void TheTitlesPage_ShowsTheCast_AndItsPauseAndPlayActOnTheDevice()
        {
            try
            {
                // The cast starts from the title's page, which shows it at once.
                app.Store(Title("laugh-out-loud"));
                OpenTheTitlesPage("laugh-out-loud");
                CastWhilePlaying("laugh-out-loud");
                var page = app.Screen();
                Assert.Contains("Living Room TV", page);
                Assert.Contains("55:00", page);

                // The icon under the device's name pauses the cast, then plays it again.
                var device = Sessions.CurrentCastSession.RemoteMediaClient;
                TapTheIconUnder("Living Room TV");
                Assert.True(device.IsPaused);
                TapTheIconUnder("Living Room TV");
                Assert.True(device.IsPlaying);
                EndCast();
                Assert.DoesNotContain("Living Room TV", app.Screen());
            }
            finally
            {
                EndCast();
                app.Run(() => app.Container.Resolve<INavigationService>().GoBackAsync());
            }
        }

        [Fact]
        public void TheCastOptions_ListTheDevicesTracks_AndAChoiceSwitchesTheDevicesTrack()
        {
            try
            {
                CastWhilePlaying("little-bear");
                OpenTheTitlesPage("little-bear");
                var device = Sessions.CurrentCastSession.RemoteMediaClient;

                app.Tap("Settings");
                var audio = app.Tap("Audio");
                Assert.Contains("AudioSelectChromecastPage", audio);
                Assert.Contains("English", audio);
                app.Tap("português");
                Thread.Sleep(300);
                Assert.Contains(2L, device.MediaStatus.GetActiveTrackIds());

                app.Tap("Settings");
                Assert.Contains("SubtitleSelectChromecastPage", app.Tap("Subtitles"));
                app.Tap("English");
                Thread.Sleep(300);
                Assert.Contains(101L, device.MediaStatus.GetActiveTrackIds());

                // "Off", the first entry, switches the device's subtitles off.
                app.Tap("Settings");
                app.Tap("Subtitles");
                app.Tap("Off");
                Thread.Sleep(300);
                Assert.Equal(new[] { 2L }, device.MediaStatus.GetActiveTrackIds());
            }
            finally
            {
                EndCast();
                app.Run(() => app.Container.Resolve<INavigationService>().GoBackAsync());
            }
        }

        private string OpenTheTitlesPage(string codename)
        {
            app.Run(() => app.Container.Resolve<IAssetNavigationService>().NavigateAsync("cast-" + codename));
            return Host.Screen.WaitFor(s => s.Contains("55:00"), TimeSpan.FromSeconds(5));
        }

        private void TapTheIconUnder(string text)
        {
            var lines = app.Screen().Split('\n');
            var icon = lines[Array.FindIndex(lines, l => l.Trim() == text) + 1];
            Assert.Null(Host.Screen.Execute("tap " + icon.Substring(icon.IndexOf('[') + 1, icon.IndexOf(']') - icon.IndexOf('[') - 1)));
            Thread.Sleep(300);
        }
    }
}
