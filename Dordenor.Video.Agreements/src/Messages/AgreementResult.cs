/*
 * Describes one agreement definition as listed in GetAgreementsResponse: its ids, texts, document
 * link, type, rule and group, plus a nullable Value.
 */
using Dordenor.ResourceStrings.Contracts;

namespace Dordenor.Video.Agreements.Messages
{
    public class AgreementResult
    {
        private string definitionName;
        private string definitionText;
        private string definitionShortText;

        /// <summary>
        /// Name, Text and ShortText keep the raw value they are given, but each getter returns
        /// TranslationHelper.Translate over Translations, that property's key and the raw value. A
        /// read can therefore differ from what was written.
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
        public bool? Value { get; set; }
        public TranslationDictionary Translations { get; set; }
    }
}
