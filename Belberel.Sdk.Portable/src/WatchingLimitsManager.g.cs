
using VellaTix.Sdk.Abstractions.Controllers;
using VellaTix.Sdk.Abstractions.Data;
using VellaTix.Sdk.Abstractions.Services;

using Plugin.Settings;
using Plugin.Settings.Abstractions;

using System;
using System.Collections.Generic;
using System.Timers;

namespace Belberel.Sdk.Portable.Services.Implementations
{
    public class WatchingLimitsManager : IWatchingLimitsManager
    {
        #region Fields

        private static ISettings AppSettings
        {
            get
            {
                return CrossSettings.Current;
            }
        }
        protected readonly ISettingsManager settingsManager;
        protected readonly IPlayerManagerService playerManagerService;

        protected readonly Timer watchedTimeTimer;

        static readonly object watchedTimeLocker = new object();
        private int watchedTime;

        private int timeLimitValueInMinutes;
        private int[] timeLimitsArray = null;
        private bool isWatchingLimitExceeded;
        private bool isWatchTimeLimitsFeatureEnabled;
        private bool isTimerStarted;

        #endregion

        #region Constants

        private const double watchingLimitTimerInterval = 1000d;

        #endregion

        #region Ctor

        public WatchingLimitsManager(
            ISettingsManager settingsManager,
            IPlayerManagerService playerManagerService)
        {
            this.settingsManager = settingsManager;
            this.playerManagerService = playerManagerService;

            this.watchedTimeTimer = new Timer();
            this.watchedTimeTimer.Interval = TimeSpan.FromMilliseconds(watchingLimitTimerInterval).TotalMilliseconds;
            this.watchedTimeTimer.Elapsed += UpdateWatchedTime;

            this.WatchedTimeInSecondsValue = this.WatchedTimeInSettings;

            this.IsWatchingLimitEnabled = this.IsWatchingLimitEnabledInSettings;
            this.timeLimitValueInMinutes = this.WatchingLimitForDeviceInSettings;

            this.GetIsWatchTimeLimitsEnabledFromSettings();
            this.GetWatchTimeLimitsFromSettings();
        }

        #endregion

        #region Properties

        public int WatchedTimeInSecondsValue
        {
            get
            {
                int value = 0;
                lock (watchedTimeLocker)
                {
                    value = this.watchedTime;
                }
                return value;
            }
            private set
            {
                lock (watchedTimeLocker)
                {
                    this.watchedTime = value;
                }
            }
        }

        public int[] TimeLimitsArray
        {
            get
            {
                return this.timeLimitsArray;
            }
            private set
            {
                this.timeLimitsArray = value;
            }
        }

        public bool IsWatchingLimitEnabled { get; set; }

        public bool IsWatchingLimitExceeded
        {
            get
            {
                isWatchingLimitExceeded = this.WatchedTimeInSecondsValue >= timeLimitValueInMinutes * 60;
                return isWatchingLimitExceeded;
            }
            private set
            {
                isWatchingLimitExceeded = value;
                if (isWatchingLimitExceeded)
                {
                    this.WatchingLimitExceeded(this, true);
                }
            }
        }

        #endregion

        #region AppSetting's properties getters/setters

        private int WatchedTimeInSettings
        {
            get =>
                AppSettings.GetValueOrDefault("watchedTimeInSeconds", default(int));
            set =>
                AppSettings.AddOrUpdateValue("watchedTimeInSeconds", this.WatchedTimeInSecondsValue);
        }
        private bool IsWatchingLimitEnabledInSettings
        {
            get =>
                AppSettings.GetValueOrDefault("isWatchingLimitEnabled", default(bool));
            set =>
                AppSettings.AddOrUpdateValue("isWatchingLimitEnabled", this.IsWatchingLimitEnabled);
        }
        private int WatchingLimitForDeviceInSettings
        {
            get =>
                AppSettings.GetValueOrDefault("watchingLimitForDevice", default(int));
            set =>
                AppSettings.AddOrUpdateValue("watchingLimitForDevice", this.timeLimitValueInMinutes);
        }
        #endregion

        #region Public manage functions

        public void EnableWatchingLimit(int timeLimitInMinutes)
        {
            this.SetWatchingTimeLimit(timeLimitInMinutes);
            this.IsWatchingLimitEnabled = true;
            this.IsWatchingLimitEnabledInSettings = true;

            if (this.playerManagerService.PlayerScopeIsLife)
            {
                var controller = this.playerManagerService.Resolve<IPlayerController>();

                bool isPlaying = controller.GetIsPlaying();
                if (isPlaying)
                {
                    this.StartLimitTimer();
                }
            }
        }

        public void DisableWatchingLimit()
        {
            this.StopLimitTimer();
            this.SetWatchingTimeLimit(0);
            this.IsWatchingLimitEnabled = false;
            this.IsWatchingLimitEnabledInSettings = false;
        }
        public void ResetWatchedTimeValue()
        {
            if (!this.isWatchTimeLimitsFeatureEnabled)
            {
                return;
            }
            this.WatchedTimeInSecondsValue = 0;
            WatchedTimeInSettings = this.WatchedTimeInSecondsValue;
            this.IsWatchingLimitExceeded = false;
        }

        public void StartLimitTimer()
        {
            if (!this.IsWatchingLimitEnabled || !this.isWatchTimeLimitsFeatureEnabled)
            {
                return;
            }

            this.StartWatchedTimeTimer();
        }

        public void StopLimitTimer()
        {
            if (!this.IsWatchingLimitEnabled || !this.isWatchTimeLimitsFeatureEnabled)
            {
                return;
            }

            this.StopWatchedTimeTimer();
            WatchedTimeInSettings = this.WatchedTimeInSecondsValue;
        }
        #endregion

        #region Public events

        public event EventHandler<bool> WatchingLimitExceeded;
        #endregion

        #region Private functions

        private void SetWatchingTimeLimit(int timeLimitInMinutes)
        {
            if (!this.isWatchTimeLimitsFeatureEnabled)
            {
                return;
            }

            this.ResetWatchedTimeValue();
            this.IsWatchingLimitExceeded = false;
            this.timeLimitValueInMinutes = timeLimitInMinutes;
            this.WatchingLimitForDeviceInSettings = this.timeLimitValueInMinutes;
        }

        /// <summary>
        /// Function updating watched time by 1 second
        /// </summary>
        private void UpdateWatchedTime(object sender, ElapsedEventArgs e)
        {
            this.WatchedTimeInSecondsValue += 1;
            if (this.WatchedTimeInSecondsValue % 60 == 0)
            {
                WatchedTimeInSettings = this.WatchedTimeInSecondsValue;
            }

            if (this.WatchedTimeInSecondsValue >= timeLimitValueInMinutes * 60)
            {
                this.IsWatchingLimitExceeded = true;
            }
        }

        private void StartWatchedTimeTimer()
        {
            if (this.isTimerStarted)
            {
                return;
            }

            this.watchedTimeTimer.Start();
            this.isTimerStarted = true;
        }

        private void StopWatchedTimeTimer()
        {
            this.watchedTimeTimer.Stop();
            this.isTimerStarted = false;
        }
        private void GetIsWatchTimeLimitsEnabledFromSettings()
        {
            const string isEnabledFromAppInitSettingsKey = "Dordenor.Belberel.User.Player.WatchTimeLimitsEnabled";

            this.isWatchTimeLimitsFeatureEnabled = this.settingsManager.GetSetting<bool>(isEnabledFromAppInitSettingsKey, false);
        }
        private void GetWatchTimeLimitsFromSettings()
        {
            const string watchTimeLimitsFromAppInitSettingsKey = "Dordenor.Belberel.User.Player.WatchTimeLimits";

            var dictionaryWithTimeLimits = this.settingsManager.GetSetting<Dictionary<string, int[]>>(watchTimeLimitsFromAppInitSettingsKey);
            if (dictionaryWithTimeLimits != null)
            {
                dictionaryWithTimeLimits.TryGetValue("TimeLimits", out this.timeLimitsArray);
            }
        }

        #endregion
    }
}
