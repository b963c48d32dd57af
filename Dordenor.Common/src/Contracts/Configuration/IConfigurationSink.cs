namespace Dordenor.Common.Contracts.Configuration
{
    using System;

    /// <summary>
    /// This interface is defined for all configuration sources which are editable
    /// and can be checked for variable presence.
    /// </summary>
    public interface IConfigurationSink
    {
        /// <summary>
        /// Gets or sets the configuration editor.
        /// </summary>
        IConfigurationEditor Editor { set; }

        /// <summary>
        /// Sets the new configuration value.
        /// </summary>
        /// <param name="section">The name of section.</param>
        /// <param name="variable">The name of variable.</param>
        /// <param name="value">The string value representation.</param>
        /// <param name="valueType">The type the value should be converted to.</param>
        void SetVariable(string section, string variable, string value, Type valueType);

        /// <summary>
        /// Deletes the specified configuration variable.
        /// </summary>
        /// <param name="section">The name of section.</param>
        /// <param name="variable">The name of variable.</param>
        void RemoveVariable(string section, string variable);
    }
}
