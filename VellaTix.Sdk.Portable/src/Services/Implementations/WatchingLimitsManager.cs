/*
 * Counts seconds of playback against a per-device limit given in minutes and raises
 * WatchingLimitExceeded once the count reaches it. A one-second timer adds to the count while
 * playback runs. The count, the enabled flag and the limit are kept in Xamarin.Essentials
 * Preferences and reloaded in the constructor. Most public operations do nothing unless the
 * watch-time-limits feature setting is on, and the timer calls also require the limit to be
 * enabled. A static lock guards the seconds counter because System.Timers.Timer raises Elapsed on
 * a thread-pool thread.
 */
using System;
using System.Collections.Generic;
using System.Timers;
using VellaTix.Sdk.Abstractions.Services;
using Xamarin.Essentials;

namespace VellaTix.Sdk.Portable.Services.Implementations
{
    public class WatchingLimitsManager : IWatchingLimitsManager
    {
        /// <summary>
        /// One second, matching the single second that UpdateWatchedTime adds on each tick.
        /// </summary>
        const double watchingLimitTimerInterval = (1 * 1000);
        private static readonly object watchedTimeLocker = new object();
        protected readonly ISettingsManager settingsManager;
        protected readonly IPlayerManagerService playerManagerService;
        protected readonly Timer watchedTimeTimer;
        private int watchedTime;
        private int timeLimitValueInMinutes;
        private int[] timeLimitsArray;
        private bool isWatchingLimitExceeded;
        private bool isWatchTimeLimitsFeatureEnabled;
        private bool isTimerStarted;

        /// <summary>
        /// Watching time in seconds
        /// </summary>
        public int WatchedTimeInSecondsValue
        {
            get
            {
                int res = 0;
                lock (watchedTimeLocker)
                {
                    res = watchedTime;
                }
                return res;
            }
            private set
            {
                lock (watchedTimeLocker)
                {
                    watchedTime = value;
                }
            }
        }
        public int[] TimeLimitsArray
        {
            get => timeLimitsArray;
            private set => timeLimitsArray = value;
        }
        public int TimeLimitValueInMinutes => timeLimitValueInMinutes;
        public bool IsWatchingLimitEnabled { get; set; }
        public bool IsWatchingLimitExceeded
        {
            get
            {
                // Recomputed from the counter and the limit on every read rather than taken from
                // the stored flag, so it is false while the limit is disabled; for example, a
                // limit of 30 gives a threshold of 1800 seconds.
                isWatchingLimitExceeded = IsWatchingLimitEnabled && (WatchedTimeInSecondsValue >= (timeLimitValueInMinutes * 60));
                return isWatchingLimitExceeded;
            }
            private set
            {
                isWatchingLimitExceeded = value;
                // Only setting true raises the event; clearing the flag is silent.
                if (isWatchingLimitExceeded)
                {
                    WatchingLimitExceeded?.Invoke(this, true);
                }
            }
        }
        /// <summary>
        /// Time in seconds
        /// </summary>
        private int WatchedTimeInSettings
        {
            get => Preferences.Get("watchedTimeInSeconds", 0);
            set => Preferences.Set("watchedTimeInSeconds", WatchedTimeInSecondsValue);
        }
        private bool IsWatchingLimitEnabledInSettings
        {
            get => Preferences.Get("isWatchingLimitEnabled", false);
            set => Preferences.Set("isWatchingLimitEnabled", IsWatchingLimitEnabled);
        }
        /// <summary>
        /// Time in minutes
        /// </summary>
        private int WatchingLimitForDeviceInSettings
        {
            get => Preferences.Get("watchingLimitForDevice", 0);
            set => Preferences.Set("watchingLimitForDevice", timeLimitValueInMinutes);
        }

        public event EventHandler<bool> WatchingLimitExceeded;

        public WatchingLimitsManager(ISettingsManager settingsManager, IPlayerManagerService playerManagerService)
        {
            this.settingsManager = settingsManager;
            this.playerManagerService = playerManagerService;

            watchedTimeTimer = new Timer();
            watchedTimeTimer.Interval = watchingLimitTimerInterval;
            watchedTimeTimer.Elapsed += UpdateWatchedTime;

            // The persisted counter, enabled flag and limit are restored before the feature flag
            // is read, so they load even when the feature is off.
            WatchedTimeInSecondsValue = WatchedTimeInSettings;
            IsWatchingLimitEnabled = IsWatchingLimitEnabledInSettings;
            timeLimitValueInMinutes = WatchingLimitForDeviceInSettings;

            GetIsWatchTimeLimitsEnabledFromSettings();
            GetWatchTimeLimitsFromSettings();
        }

        public void EnableWatchingLimit(int timeLimitInMinutes)
        {
            // SetWatchingTimeLimit resets the counter and stores the limit only when the feature
            // is on; the enabled flag below is set and saved either way.
            SetWatchingTimeLimit(timeLimitInMinutes);
            IsWatchingLimitEnabled = true;
            IsWatchingLimitEnabledInSettings = true;

            // The timer starts right away only when a player scope exists and is playing;
            // otherwise it waits for a later StartLimitTimer call.
            if (!playerManagerService.PlayerScopeIsLife)
                return;

            if (playerManagerService.Resolve<IPlayerService>().GetIsPlaying())
            {
                StartLimitTimer();
            }
        }

        public void DisableWatchingLimit()
        {
            // Must run before IsWatchingLimitEnabled is cleared, because StopLimitTimer returns
            // early when the limit is disabled and the timer would keep ticking.
            StopLimitTimer();
            SetWatchingTimeLimit(0);

            IsWatchingLimitEnabled = false;
            IsWatchingLimitEnabledInSettings = false;
        }

        public void ResetWatchedTimeValue()
        {
            if (!isWatchTimeLimitsFeatureEnabled)
                return;

            WatchedTimeInSecondsValue = 0;
            WatchedTimeInSettings = WatchedTimeInSecondsValue;
            IsWatchingLimitExceeded = false;
        }

        public void StartLimitTimer()
        {
            if (!IsWatchingLimitEnabled || !isWatchTimeLimitsFeatureEnabled)
                return;

            StartWatchedTimeTimer();
        }

        public void StopLimitTimer()
        {
            if (!IsWatchingLimitEnabled || !isWatchTimeLimitsFeatureEnabled)
                return;

            StopWatchedTimeTimer();
            // Saves the counter on every stop, so seconds counted since the last whole-minute save
            // are kept.
            WatchedTimeInSettings = WatchedTimeInSecondsValue;
        }

        private void SetWatchingTimeLimit(int timeLimitInMinutes)
        {
            if (!isWatchTimeLimitsFeatureEnabled)
                return;

            // ResetWatchedTimeValue also clears the exceeded flag, so each new limit starts from
            // zero watched seconds.
            ResetWatchedTimeValue();                    
            IsWatchingLimitExceeded = false;
            timeLimitValueInMinutes = timeLimitInMinutes;
            WatchingLimitForDeviceInSettings = timeLimitValueInMinutes;
        }

        private void UpdateWatchedTime(object sender, ElapsedEventArgs e)
        {
            WatchedTimeInSecondsValue += 1;

            // Persists once per full minute, for example at 60, 120 and 180 seconds, which limits
            // the number of Preferences writes.
            if (WatchedTimeInSecondsValue % 60 == 0)
            {
                WatchedTimeInSettings = WatchedTimeInSecondsValue;
            }

            // Once the limit is reached, every further tick sets the flag again and raises
            // WatchingLimitExceeded again until the timer stops.
            if (WatchedTimeInSecondsValue >= (timeLimitValueInMinutes * 60))
            {
                IsWatchingLimitExceeded = true;
            }
        }

        private void StartWatchedTimeTimer()
        {
            // Guards against restarting the timer when StartLimitTimer is called several times.
            if (isTimerStarted)
                return;

            watchedTimeTimer.Start();
            isTimerStarted = true;
        }

        private void StopWatchedTimeTimer()
        {
            watchedTimeTimer.Stop();
            isTimerStarted = false;
        }

        private void GetIsWatchTimeLimitsEnabledFromSettings()
        {
            string settingsKey = "Dordenor.Belberel.User.Player.WatchTimeLimitsEnabled";

            // Defaults to false, so most operations stay inert when the setting is absent.
            isWatchTimeLimitsFeatureEnabled = settingsManager.GetSetting<bool>(settingsKey, false);
        }

        private void GetWatchTimeLimitsFromSettings()
        {
            string settingsKey = "Dordenor.Belberel.User.Player.WatchTimeLimits";

            var watchTimeLimitsDictionary = settingsManager.GetSetting<Dictionary<string, int[]>>(settingsKey);
            // When the dictionary has no TimeLimits entry, TryGetValue sets timeLimitsArray to
            // null; when the setting itself is missing, the array stays null.
            if (watchTimeLimitsDictionary != null)
                watchTimeLimitsDictionary.TryGetValue("TimeLimits", out timeLimitsArray);
        }
    }
}
