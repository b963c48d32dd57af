namespace Dordenor.ResourceStrings.Contracts
{
    /// <summary>
    /// The arguments to get a resource string
    /// </summary>
    public class GetStringArgs
    {

        /// <summary>
        /// The Codename of the string
        /// </summary>
        public string Key { get; set; }

        /// <summary>
        /// The language that the string will be rendered with 
        /// </summary>
        public string Language { get; set; }


        /// <summary>
        /// Whether to fallback to the default language if the key/language is not found
        /// </summary>
        public bool FallbackToDefaultLanguage { get; set; }


        /// <summary>
        /// The default value if the string is not found
        /// </summary>
        public string DefaultValue { get; set; }
    }
}
