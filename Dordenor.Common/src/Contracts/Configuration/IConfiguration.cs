namespace Dordenor.Common.Contracts.Configuration
{
    using System;

    /// <summary>
    /// Simple interface wrapping configuration - defines how configuration is accessed.
    /// </summary>
    public interface IConfiguration
    {
        /// <summary>
        /// Gets configuration value.
        /// </summary>
        /// <typeparam name="T">Type of expected value. Be careful not to haul cast exceptions.</typeparam>
        /// <param name="section">Name of section.</param>
        /// <param name="variable">Name of variable.</param>
        /// <returns>Value of corresponding configuration variable.</returns>
        T GetValue<T>(string section, string variable);

        /// <summary>
        /// Flushes the complete cache.
        /// </summary>
        [Obsolete("Use CacheUtil.CurrentCacheProvider.ClearCache() instead")]
        void FlushCache();

        /// <summary>
        /// Flushes only the specified key from cache.
        /// </summary>
        /// <param name="sectionCodename">The codename of the desired setting section</param>
        /// <param name="settingCodename">The codename of the setting</param>
        void FlushSettingCache(string sectionCodename, string settingCodename);

        /// <summary>
        /// Gets the raw value for the setting.
        /// </summary>
        /// <param name="section">The section Codename.</param>
        /// <param name="variable">The setting Codename.</param>
        /// <returns>The raw string representation of the settings value.</returns>
        string GetRawValue(string section, string variable);

        /// <summary>
        /// Gets the source of variable.
        /// </summary>
        /// <param name="section">The section Codename.</param>
        /// <param name="variable">The setting Codename.</param>
        /// <returns>The type of <see cref="IConfigurationSource"/> for specified variable.</returns>
        Type GetConfigurationSource(string section, string variable);
    }
}
