namespace Dordenor.ResourceStrings.Contracts
{
    /// <summary>
    /// The put string arguments
    /// </summary>
    public class PutStringArgs
    {
        /// <summary>
        /// The codename of the string
        /// </summary>
        public string Key { get; set; }


        /// <summary>
        /// The two letter language code
        /// </summary>
        public string Language { get; set; }

        /// <summary>
        /// The value of string
        /// </summary>
        public string Value { get; set; }


        /// <summary>
        /// The optional category of the resource string
        /// </summary>
        public string GroupCodename { get; set; }

        /// <summary>
        /// Not Supported. DO not use. This is for the new MultiLangTranslation service
        /// </summary>
        public int? EntityId { get; set; }

        /// <summary>
        /// Not Supported. DO not use. This is for the new MultiLangTranslation service
        /// </summary>
        public string EntityType { get; set; }

        /// <summary>
        /// Not Supported. DO not use. This is for the new MultiLangTranslation service
        /// </summary>
        public string FieldName { get; set; }
    }
}
