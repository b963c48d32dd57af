/*
 * Agreement data whose name, text and short text are stored raw by their setters and, on each get,
 * passed to TranslationHelper.Translate with Translations, a fixed key and the raw value.
 */
namespace VellaTix.Sdk.Abstractions.Contracts.Messages
{
    /// <summary>
    /// An agreement definition and the user's answer to it; the texts are read through
    /// Translations.
    /// </summary>
    public class AgreementResult
    {
        private string definitionName;
        private string definitionText;
        private string definitionShortText;

        /// <summary>
        /// The keys are literal strings that differ from the property names: DefinitionName is
        /// looked up as "Name", DefinitionText as "Text" and DefinitionShortText as "ShortText".
        /// Renaming a property leaves its key unchanged.
        /// </summary>
        public string DefinitionName { get { return TranslationHelper.Translate(Translations, "Name", definitionName); } set { this.definitionName = value; } }
        public string DefinitionCodename { get; set; }
        public int DefinitionId { get; set; }
        public string DefinitionText { get { return TranslationHelper.Translate(Translations, "Text", definitionText); } set { this.definitionText = value; } }
        public string DefinitionShortText { get { return TranslationHelper.Translate(Translations, "ShortText", definitionShortText); } set { this.definitionShortText = value; } }
        public string DefinitionDocumentUrl { get; set; }
        public string DefinitionDocumentUrlDescription { get; set; }
        public AgreementType DefinitionType { get; set; }
        public AgreementRule DefinitionRule { get; set; }
        public string GroupName { get; set; }
        public string GroupCodename { get; set; }
        public string DefinitionExternalId { get; set; }
        /// <summary>
        /// Value is a nullable bool, so besides true and false it can be null when no answer is
        /// stored.
        /// </summary>
        public bool? Value { get; set; }
        public TranslationDictionary Translations { get; set; }
    }
}
