// The watching-time limit (029 WatchingLimitsManager): counted only when the feature is on and the
// user enabled it; kept across app restarts; exceeded once the limit's minutes have been watched.
using System;
using System.Collections.Generic;
using System.Threading;
using VellaTix.Sdk.Abstractions.Services;
using VellaTix.Sdk.Portable.Services.Implementations;
using Xamarin.Essentials;
using Xunit;

namespace Tests.Portable
{
    /// <summary>
    /// The watching-time limit on managers built from fake settings, with watched time persisted
    /// through Xamarin.Essentials Preferences.
    /// </summary>
    public class WatchingLimitsTests
    {
        /// <summary>
        /// The settings fake answers the feature flag and a limit list of 1, 30 and 60; any other
        /// key gives null, and the player manager answers only with defaults.
        /// </summary>
        private static WatchingLimitsManager Manager(bool featureEnabled) => new WatchingLimitsManager(
            Fake<ISettingsManager>.Create(new Dictionary<string, Func<object[], object>>
            {
                ["GetSetting"] = a => (string)a[0] switch
                {
                    "Dordenor.Belberel.User.Player.WatchTimeLimitsEnabled" => featureEnabled,
                    "Dordenor.Belberel.User.Player.WatchTimeLimits" => new Dictionary<string, int[]> { ["TimeLimits"] = new[] { 1, 30, 60 } },
                    _ => null
                }
            }),
            Fake<IPlayerManagerService>.Create());

        [Fact]
        public void LimitIsKeptAcrossRestartsAndIsExceededWhenItsTimeIsWatched()
        {
            var manager = Manager(featureEnabled: true);
            Assert.Equal(new[] { 1, 30, 60 }, manager.TimeLimitsArray);
            // Chooses the 1-minute entry, which allows 60 seconds of watching.
            manager.EnableWatchingLimit(1);
            Assert.True(manager.IsWatchingLimitEnabled);
            Assert.False(manager.IsWatchingLimitExceeded);

            // The app is restarted after 59 of the 60 allowed seconds were watched.
            Preferences.Set("watchedTimeInSeconds", 59);
            // A new manager stands for a restart: it reads the enabled limit and the 59 watched
            // seconds from preferences.
            var restarted = Manager(featureEnabled: true);
            Assert.True(restarted.IsWatchingLimitEnabled);
            Assert.Equal(59, restarted.WatchedTimeInSecondsValue);
            Assert.False(restarted.IsWatchingLimitExceeded);

            var exceeded = new ManualResetEventSlim();
            // Only a true argument signals, so a reset notification cannot end the wait.
            restarted.WatchingLimitExceeded += (_, isExceeded) => { if (isExceeded) exceeded.Set(); };
            restarted.StartLimitTimer();
            // One more counted second reaches the 60-second limit; the wait allows up to 5
            // seconds.
            Assert.True(exceeded.Wait(TimeSpan.FromSeconds(5)));
            Assert.True(restarted.IsWatchingLimitExceeded);

            // Disabling clears the exceeded state and the stored limit, so a fresh manager starts
            // disabled.
            restarted.DisableWatchingLimit();
            Assert.False(restarted.IsWatchingLimitExceeded);
            Assert.False(Manager(featureEnabled: true).IsWatchingLimitEnabled);
        }

        [Fact]
        public void NothingIsCountedWhileTheFeatureIsOff()
        {
            var manager = Manager(featureEnabled: false);
            var watched = manager.WatchedTimeInSecondsValue;
            manager.EnableWatchingLimit(30);
            manager.StartLimitTimer();
            // Sleeps longer than one second, so any counting would have moved the value.
            Thread.Sleep(1500);
            Assert.Equal(watched, manager.WatchedTimeInSecondsValue);
            manager.DisableWatchingLimit();
        }
    }
}
