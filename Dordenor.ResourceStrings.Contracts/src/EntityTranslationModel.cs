namespace Dordenor.ResourceStrings.Contracts
{
    /// <summary>
    /// Represent the translated value of an entity. 
    /// Used in conjunction with IMultiLangTranslationService
    /// </summary>
    public class EntityTranslationModel
    {
        /// <summary>
        /// The id of the translated entity
        /// </summary>
        public int EntityId { get; set; }

        /// <summary>
        /// The system language code. Two letter language code
        /// </summary>
        public string Language { get; set; }

        /// <summary>
        /// The value of the translation. 
        /// </summary>
        public string Value { get; set; }
    }

}
