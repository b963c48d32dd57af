using System;
using System.Text.RegularExpressions;
using VellaTix.Sdk.Abstractions.Data;
using VellaTix.Sdk.Abstractions.LiveData;
using Xunit;

namespace Tests.Player
{
    /// <summary>
    /// What the windowed player shows while a title plays: the position and the time
    /// left, kept by the player model as the stream runs.
    /// </summary>
    [Collection("Player")]
    public class PlayerPositionTests
    {
        private readonly PlayerApp app;

        public PlayerPositionTests(PlayerApp app) => this.app = app;

        [Fact]
        public void APlayingVodTitle_ShowsItsPositionAndTheTimeLeft()
        {
            app.Play(app.Store(new AssetLiveData
            {
                Id = "vod-sea-stories", Codename = "sea-stories", Title = "Sea Stories", AssetType = AssetType.Vod,
                CanPlay = true, IsAllowedInRegion = true, DurationSeconds = 3300,
            }));

            // 55 minutes long: a second or two in, 54:5x are left.
            var screen = Host.Screen.WaitFor(s => Regex.IsMatch(s, @"00:0\d[\s\S]*54:5\d"), TimeSpan.FromSeconds(5));
            Assert.True(Regex.IsMatch(screen, @"00:0\d[\s\S]*54:5\d"), screen);
        }
    }
}
