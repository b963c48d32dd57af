using System;

namespace VellaTix.Sdk.Abstractions.Contracts.Messages
{
    /// <summary>
    /// Information about user's agreement
    /// </summary>
    public class UserAgreementResult
    {
        /// <summary>
        /// Stored as set; the getter adds the required-consent marker on read, so this field never
        /// holds the "* " prefix.
        /// </summary>
        private string definitionText;

        /// <summary>
        /// The definition name
        /// </summary>
        public string DefinitionName { get; set; }

        /// <summary>
        /// The definition codename
        /// </summary>
        public string DefinitionCodename { get; set; }

        /// <summary>
        /// The definition identifier
        /// </summary>
        public int DefinitionId { get; set; }

        /// <summary>
        /// Gets or sets the definition text.
        /// </summary>
        /// <value>
        /// The definition text.
        /// </value>
        public string DefinitionText
        {
            get
            {
                // Only AgreementRule.Required gets the "* " prefix, e.g. "Terms" reads back as "*
                // Terms". The prefix is added on every read and is not stored, so writing the
                // value back does not double it. A null text with Required reads back as "* ".
                return DefinitionRule == AgreementRule.Required ? "* " + definitionText : definitionText;
            }
            set
            {
                // Setting DefinitionRule later changes what the getter returns, since the prefix
                // is decided on read.
                definitionText = value;
            }
        }

        /// <summary>
        /// The definition short text
        /// </summary>
        public string DefinitionShortText { get; set; }

        /// <summary>
        /// The definition document URL
        /// </summary>
        public string DefinitionDocumentUrl { get; set; }

        /// <summary>
        /// The definition document URL description
        /// </summary>
        public string DefinitionDocumentUrlDescription { get; set; }

        /// <summary>
        /// The requeired type of the agreement definition (Consent/Opt-out)
        /// </summary>
        public AgreementType DefinitionType { get; set; }

        /// <summary>
        /// The mandatory status of agreement
        /// </summary>
        public AgreementRule DefinitionRule { get; set; }

        /// <summary>
        /// The group name the definition is assigned to
        /// </summary>
        public string GroupName { get; set; }

        /// <summary>
        /// The group codename the definition is assigned to
        /// </summary>
        public string GroupCodename { get; set; }

        /// <summary>
        /// External Id
        /// </summary>
        public string DefinitionExternalId { get; set; }

        /// <summary>
        /// The value of user's accepted agreement
        /// </summary>
        public bool? Value { get; set; }

        /// <summary>
        /// IP on which were given agreements
        /// </summary>
        public string LastChangeIp { get; set; }

        /// <summary>
        /// The last change date of the consent acceptance
        /// </summary>
        public DateTimeOffset? LastChangeDate { get; set; }
    }
}
