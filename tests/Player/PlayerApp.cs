using System;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using Autofac;
using Com.Google.Android.Exoplayer2;
using Server;
using VellaTix.Sdk.Abstractions.LiveData;
using VellaTix.Sdk.Abstractions.Services;
using VellaTix.Sdk.Portable.RealmDb;
using VellaTix.Sdk.XF.Services;
using Xamarin.Forms.Platform.Android;
using Xunit;

namespace Tests.Player
{
    /// <summary>
    /// Alrito Play started once as the host starts it (001's MainApplication and MainActivity on
    /// the Android stand-in), reaching the backend stand-in through the device's proxy setting,
    /// signed in as anna. The player tests drive it through the host's screen and finger.
    /// </summary>
    public sealed class PlayerApp : IDisposable
    {
        public PlayerApp()
        {
            Server = ServerHost.Start(0);
            HttpClient.DefaultProxy = new WebProxy($"http://localhost:{Server.Port}") { BypassProxyOnLocal = true };
            Host.Program.Start();
            Host.Screen.WaitFor(s => s.Contains("tabs:"), TimeSpan.FromSeconds(60));
            Container = VellaTix.Sdk.Portable.Infrastructure.AppContainer.Container;
            Run(async () => Assert.True(await Container.Resolve<IUserManager>().AuthenticateAsync("anna@example.com", "Secret123",
                new System.Collections.Generic.Dictionary<string, string> { ["Service"] = "Dordenor" }, true)));
        }

        public ServerHost Server { get; }

        public IContainer Container { get; }

        public IPlayerManagerServiceXf Players => Container.Resolve<IPlayerManagerServiceXf>();

        /// <summary>Runs the call on the app's UI loop and waits for it (a slow machine's play may take long: a call left running would act in the next test).</summary>
        public void Run(Func<Task> call)
        {
            Task task = null;
            UiLoop.Main.Invoke(() => { task = call(); });
            task.Wait(TimeSpan.FromSeconds(30));
            UiLoop.Main.WaitForIdle(TimeSpan.FromSeconds(2));
        }

        /// <summary>Stores the asset as the asset pages do before Play is tapped.</summary>
        public string Store(AssetLiveData asset)
        {
            UiLoop.Main.Invoke(() =>
            {
                using var stored = Container.Resolve<ILiveDataDb>().GetOrCreate(asset.Id, () => asset);
            });
            return asset.Id;
        }

        /// <summary>What the asset page's Play does once its checks passed: a player scope plays the asset.</summary>
        public void Play(string assetId)
        {
            Run(async () =>
            {
                await Players.BeginPlayerScopeAsync();
                await Players.Resolve<IPlayAssetService>().PlayAssetAsync(assetId);
            });
            // A slow machine shows the player later: the tests tap its controls.
            Host.Screen.WaitFor(s => s.Contains("PlayerPage ---"), TimeSpan.FromSeconds(10));
        }

        public SimpleExoPlayer Device => Players.PlayerScopeIsLife ? Players.Resolve<IPlayerLogic>().GetPlayer() as SimpleExoPlayer : null;

        public string Screen() => Host.Screen.WaitFor(s => true, TimeSpan.FromSeconds(1));

        /// <summary>Taps the numbered line that shows the text (as a finger would), and returns the next screen.</summary>
        public string Tap(string text)
        {
            var screen = Screen();
            var line = screen.Split('\n').FirstOrDefault(l => l.Contains("] ") && l.Contains(text));
            Assert.True(line != null, "no " + text + " on\n" + screen);
            var number = line.Substring(line.IndexOf('[') + 1, line.IndexOf(']') - line.IndexOf('[') - 1);
            Assert.Null(Host.Screen.Execute("tap " + number));
            Thread.Sleep(300);
            // A slow machine draws the next screen later: it is waited for (up to 5 s) until it has changed and loaded.
            return Host.Screen.WaitFor(s => s != screen && !s.Contains("(busy)"), TimeSpan.FromSeconds(5));
        }

        public void Dispose() => Server.Dispose();
    }

    [CollectionDefinition("Player", DisableParallelization = true)]
    public class PlayerCollection : ICollectionFixture<PlayerApp>
    {
    }
}
