namespace Dordenor.Common.Contracts.Configuration
{
    /// <summary>
    /// This interface is defined for all configuration sources which can checked for variable presence.
    /// </summary>
    public interface IConfigurationSource
    {
        /// <summary>
        /// Gets a value indicating priority of this source, compared to rest.
        /// </summary>
        int Priority { get; }

        /// <summary>
        /// Gets information about variable, if present.
        /// </summary>
        /// <param name="section">Name of section.</param>
        /// <param name="variable">Name of variable.</param>
        /// <returns>Instance of <see cref="IConfigurationVariable"/> if variable is present, otherwise null.</returns>
        IConfigurationVariable GetVariable(string section, string variable);

        /// <summary>
        /// Flushes the specified variable from cache if this config source caches.
        /// </summary>
        /// <param name="sectionCodename">The section in question.</param>
        /// <param name="settingCodename">The setting in question.</param>
        void FlushSettingCache(string sectionCodename, string settingCodename);
    }
}
