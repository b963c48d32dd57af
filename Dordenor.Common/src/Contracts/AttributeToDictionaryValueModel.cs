namespace Dordenor.Common.Contracts
{
    /// <summary>
    /// Represents various information about attribute in format suitable for serialization to dictionaries.
    /// </summary>
    /// <remarks>
    /// This class should only rely on simple data structures so it can safely serialize/deserialize via Redis
    /// and such.
    /// </remarks>
    public class AttributeToDictionaryValueModel
    {
        /// <summary>
        /// Gets or sets value of attribute if specified.
        /// </summary>
        public object Value { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether attribute supply default value.
        /// </summary>
        public bool IsDefaultValue { get; set; }
    }
}
