namespace Dordenor.Common.Contracts.Configuration
{
    using System;

    /// <summary>
    /// This interface describes structure and metadata of configuration variable.
    /// </summary>
    public interface IConfigurationVariable
    {
        /// <summary>
        /// Gets or sets the code name.
        /// </summary>
        string Codename { get; set; }

        /// <summary>
        /// Gets or sets the section codename.
        /// </summary>
        string SectionCodename { get; set; }

        /// <summary>
        /// Gets or sets raw string value.
        /// </summary>
        string Value { get; set; }

        /// <summary>
        /// Gets or sets the name of type as defined by <see cref="SettingAttribute"/>.
        /// </summary>
        string ValueType { get; set; }

        /// <summary>
        /// Gets the field template which should be used for this configuration in UI.
        /// </summary>
        string FieldTemplate { get; }

        /// <summary>
        /// Gets a value indicating whether this variable is visible to user.
        /// </summary>
        bool IsUserVisible { get; }

        /// <summary>
        /// Gets .NET type of value that <see cref="Value"/> expects to be unpacked
        /// into and that can be supplied to <see cref="IConfiguration.GetValue{T}(string, string)"/>.
        /// </summary>
        Type SettingType { get; }

        /// <summary>
        /// Gets a value indicating whether this variable cannot be cached.
        /// </summary>
        bool IsNoCache { get; }

        /// <summary>
        /// Gets the source of variable.
        /// </summary>
        /// <value>
        /// The configuration source.
        /// </value>
        Type ConfigurationSource { get; set; }
    }
}
