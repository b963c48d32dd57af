/*
 * Describes one agreement definition together with a user's state for it, as listed in
 * GetUserAgreementsResponse. It has the same definition fields as AgreementResult, plus the IP and
 * date of the last change.
 */
using System;

using Dordenor.ResourceStrings.Contracts;

namespace Dordenor.Video.Agreements.Messages
{
    public class UserAgreementResult
    {
        private string definitionName;
        private string definitionText;
        private string definitionShortText;

        /// <summary>
        /// As in AgreementResult, the three text getters return TranslationHelper.Translate over
        /// Translations, a fixed key and the stored raw value, rather than the raw value itself.
        /// </summary>
        public string DefinitionName { get { return TranslationHelper.Translate(Translations, "Name", definitionName); } set { this.definitionName = value; } }
        public string DefinitionCodename { get; set; }
        public int DefinitionId { get; set; }
        public string DefinitionText { get { return TranslationHelper.Translate(Translations, "Text", definitionText); } set { this.definitionText = value; } }
        public string DefinitionShortText { get { return TranslationHelper.Translate(Translations, "ShortText", definitionShortText); } set { this.definitionShortText = value; } }
        public string DefinitionDocumentUrl { get; set; }
        public string DefinitionDocumentUrlDescription { get; set; }
        public TranslationDictionary Translations { get; set; }
        public AgreementType DefinitionType { get; set; }
        public AgreementRule DefinitionRule { get; set; }
        public string GroupName { get; set; }
        public string GroupCodename { get; set; }
        public string DefinitionExternalId { get; set; }
        /// <summary>
        /// Nullable, so an entry can carry no value at all.
        /// </summary>
        public bool? Value { get; set; }
        public string LastChangeIp { get; set; }
        /// <summary>
        /// Nullable as well, so an entry can have no recorded change date.
        /// </summary>
        public DateTimeOffset? LastChangeDate { get; set; }
    }
}
