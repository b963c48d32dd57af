namespace Dordenor.ResourceStrings.Contracts
{
    /// <summary>
    /// A resource string encountered
    /// </summary>
    public class ResourceStringResult
    {
        /// <summary>
        /// THe category of this resource string
        /// </summary>
        public string GroupCodename { get; set; }

        /// <summary>
        /// The language
        /// </summary>
        public string Language { get; set; }

        /// <summary>
        /// The key of the resource string
        /// </summary>
        public string Key { get; set; }

        /// <summary>
        /// The the value of the resource string
        /// </summary>
        public string ResourceString { get; set; }

        /// <summary>
        /// Not Supported.
        /// </summary>
        public int? EntityId { get; set; }

        /// <summary>
        /// Not Supported.
        /// </summary>
        public string EntityType { get; set; }

        /// <summary>
        /// Not Supported.
        /// </summary>
        public string FieldName { get; set; }
    }
}
