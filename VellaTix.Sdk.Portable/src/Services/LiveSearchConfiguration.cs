/*
 * Holds the live search tuning values, starting from defaults of enabled, 3 characters and 200
 * milliseconds. At construction it overwrites each value once with the matching settings entry,
 * but only when that entry parses. Values are not read again afterwards, so a settings change
 * needs a new instance.
 */
using Autofac;
using VellaTix.Sdk.Abstractions.Services;

namespace VellaTix.Sdk.Portable.Services
{
    public class LiveSearchConfiguration : Abstractions.Services.ILiveSearchConfiguration, Dordenor.Sdk.Abstractions.Services.ILiveSearchConfiguration
    {
        protected readonly ISettingsManager settingsManager;

        /// <summary>
        /// Initilize reads the setting keys through these virtual properties, so an override
        /// changes which entry is read.
        /// </summary>
        protected virtual string LiveSearchEnabledSetting => "Belberel.Tiles.Livesearch.LiveSearchEnabled";
        protected virtual string LiveSearchAfterCharactersCountSetting => "Belberel.Tiles.Livesearch.LiveSearchAfterCharactersCount";
        protected virtual string LiveSearchWaitMillisecondsSetting => "Belberel.Tiles.Livesearch.LiveSearchWaitMilliseconds";

        public bool IsLiveSearchEnabled { get; protected set; } = true;
        public int LiveSearchAfterCharactersCount { get; protected set; } = 3;
        public int LiveSearchWaitMilliseconds { get; protected set; } = 200;

        public LiveSearchConfiguration(ISettingsManager settingsManager)
        {
            this.settingsManager = settingsManager;

            Initilize();
        }

        /// <summary>
        /// Runs from the base constructor, so an override executes before any derived constructor
        /// body and must not depend on state set there.
        /// </summary>
        protected virtual void Initilize()
        {
            // A missing entry gives null through ?.ToString(). TryParse then returns false, so the
            // default is kept.
            if (bool.TryParse(settingsManager.GetSetting(LiveSearchEnabledSetting)?.ToString(), out var isLiveSearchEnabled))
            {
                IsLiveSearchEnabled = isLiveSearchEnabled;
            }

            // Any integer text is taken as is, with no range check. For example, "5" sets 5, while
            // "abc" leaves the default of 3.
            if (int.TryParse(settingsManager.GetSetting(LiveSearchAfterCharactersCountSetting)?.ToString(), out var  liveSearchAfterCharactersCount))
            {
                LiveSearchAfterCharactersCount = liveSearchAfterCharactersCount;
            }

            if (int.TryParse(settingsManager.GetSetting(LiveSearchWaitMillisecondsSetting)?.ToString(), out var liveSearchWaitMilliseconds))
            {
                LiveSearchWaitMilliseconds = liveSearchWaitMilliseconds;
            }
        }
    }
}
