/*
 * Wraps one agreement definition and the user's answer to it as a bindable model, filled from one
 * of two result types. Every setter ignores an assignment equal to the stored value and otherwise
 * raises a change notification, so values copied in by a constructor also go through that path.
 * Value holds the raw answer, which may be missing, while AgreementValue presents it as a plain
 * yes or no. The two setters are tied together so that changing either one announces both.
 */
using VellaTix.Sdk.Abstractions.Contracts.Messages;
using System;

namespace VellaTix.Sdk.Abstractions.Models
{
    public class AgreementModel : BaseModel
    {
        /// <summary>
        /// Starts true and is never set by either constructor, so every new instance has the
        /// divider visible until a caller changes it.
        /// </summary>
        private bool isDividerVisible = true;
        private string definitionCodename;
        private string definitionDocumentUrl;
        private string definitionDocumentUrlDescription;
        private string definitionExternalId;
        private int definitionId;
        private string definitionName;
        private AgreementRule definitionRule;
        private string definitionText;
        private AgreementType definitionType;
        private string groupCodename;
        private string groupName;
        private DateTimeOffset? lastChangeDate;
        private string lastChangeIp;
        /// <summary>
        /// Raw answer, where null means no answer has been recorded. This field's name is shadowed
        /// by the setter parameter in the Value property.
        /// </summary>
        private bool? value;
        private string agreementTranslatedText;

        /// <summary>
        /// Copies the definition, group and answer fields from the result through the property
        /// setters. LastChangeIp, LastChangeDate and AgreementTranslatedText stay null.
        /// </summary>
        public AgreementModel(AgreementResult agreementResult)
        {
            DefinitionName = agreementResult.DefinitionName;
            DefinitionCodename = agreementResult.DefinitionCodename;
            DefinitionId = agreementResult.DefinitionId;
            DefinitionText = agreementResult.DefinitionText;
            DefinitionDocumentUrl = agreementResult.DefinitionDocumentUrl;
            DefinitionDocumentUrlDescription = agreementResult.DefinitionDocumentUrlDescription;
            DefinitionType = agreementResult.DefinitionType;
            DefinitionRule = agreementResult.DefinitionRule;
            GroupName = agreementResult.GroupName;
            GroupCodename = agreementResult.GroupCodename;
            DefinitionExternalId = agreementResult.DefinitionExternalId;
            Value = agreementResult.Value;
        }

        /// <summary>
        /// Same copy as the other constructor, plus the IP and date of the last change, which only
        /// this result type supplies here.
        /// </summary>
        public AgreementModel(UserAgreementResult agreementResult)
        {
            DefinitionName = agreementResult.DefinitionName;
            DefinitionCodename = agreementResult.DefinitionCodename;
            DefinitionId = agreementResult.DefinitionId;
            DefinitionText = agreementResult.DefinitionText;
            DefinitionDocumentUrl = agreementResult.DefinitionDocumentUrl;
            DefinitionDocumentUrlDescription = agreementResult.DefinitionDocumentUrlDescription;
            DefinitionType = agreementResult.DefinitionType;
            DefinitionRule = agreementResult.DefinitionRule;
            GroupName = agreementResult.GroupName;
            GroupCodename = agreementResult.GroupCodename;
            DefinitionExternalId = agreementResult.DefinitionExternalId;
            Value = agreementResult.Value;
            LastChangeIp = agreementResult.LastChangeIp;
            LastChangeDate = agreementResult.LastChangeDate;
        }

        public bool IsDividerVisible
        {
            get => isDividerVisible;
            set
            {
                if (isDividerVisible == value)
                    return;
                isDividerVisible = value;
                RaisePropertyChanged(nameof(IsDividerVisible));
            }
        }

        public string DefinitionCodename
        {
            get => definitionCodename;
            set
            {
                if (definitionCodename == value)
                    return;
                definitionCodename = value;
                RaisePropertyChanged(nameof(DefinitionCodename));
            }
        }

        public string DefinitionDocumentUrl
        {
            get => definitionDocumentUrl;
            set
            {
                if (definitionDocumentUrl == value)
                    return;
                definitionDocumentUrl = value;
                RaisePropertyChanged(nameof(DefinitionDocumentUrl));
            }
        }

        public string DefinitionDocumentUrlDescription
        {
            get => definitionDocumentUrlDescription;
            set
            {
                if (definitionDocumentUrlDescription == value)
                    return;
                definitionDocumentUrlDescription = value;
                RaisePropertyChanged(nameof(DefinitionDocumentUrlDescription));
            }
        }

        public string DefinitionExternalId
        {
            get => definitionExternalId;
            set
            {
                if (definitionExternalId == value)
                    return;
                definitionExternalId = value;
                RaisePropertyChanged(nameof(DefinitionExternalId));
            }
        }

        public int DefinitionId
        {
            get => definitionId;
            set
            {
                if (definitionId == value)
                    return;
                definitionId = value;
                RaisePropertyChanged(nameof(DefinitionId));
            }
        }

        public string DefinitionName
        {
            get => definitionName;
            set
            {
                if (definitionName == value)
                    return;
                definitionName = value;
                RaisePropertyChanged(nameof(DefinitionName));
            }
        }

        public AgreementRule DefinitionRule
        {
            get => definitionRule;
            set
            {
                if (definitionRule == value)
                    return;
                definitionRule = value;
                RaisePropertyChanged(nameof(DefinitionRule));
            }
        }

        public string DefinitionText
        {
            get => definitionText;
            set
            {
                if (definitionText == value)
                    return;
                definitionText = value;
                RaisePropertyChanged(nameof(DefinitionText));
            }
        }

        public AgreementType DefinitionType
        {
            get => definitionType;
            set
            {
                if (definitionType == value)
                    return;
                definitionType = value;
                RaisePropertyChanged(nameof(DefinitionType));
            }
        }

        public string GroupCodename
        {
            get => groupCodename;
            set
            {
                if (groupCodename == value)
                    return;
                groupCodename = value;
                RaisePropertyChanged(nameof(GroupCodename));
            }
        }

        public string GroupName
        {
            get => groupName;
            set
            {
                if (groupName == value)
                    return;
                groupName = value;
                RaisePropertyChanged(nameof(GroupName));
            }
        }

        public DateTimeOffset? LastChangeDate
        {
            get => lastChangeDate;
            set
            {
                if (lastChangeDate == value)
                    return;
                lastChangeDate = value;
                RaisePropertyChanged(nameof(LastChangeDate));
            }
        }

        public string LastChangeIp
        {
            get => lastChangeIp;
            set
            {
                if (lastChangeIp == value)
                    return;
                lastChangeIp = value;
                RaisePropertyChanged(nameof(LastChangeIp));
            }
        }

        /// <summary>
        /// Non-nullable view of Value, with a missing answer read as false. Setting it writes
        /// through Value, whose setter already announces AgreementValue, so this setter announces
        /// it a second time. Example: with Value null, assigning false is ignored and Value stays
        /// null because the getter already reports false. Assigning true stores true in Value and
        /// raises AgreementValue, then Value, then AgreementValue again.
        /// </summary>
        public bool AgreementValue
        {
            get => Value ?? false;
            set
            {
                if (AgreementValue == value)
                    return;
                Value = value;
                RaisePropertyChanged(nameof(AgreementValue));
            }
        }

        public bool? Value
        {
            get => value;
            set
            {
                // Here this.value is the backing field and value is the incoming argument.
                // Nullable comparison treats null and null as equal but null and false as
                // different, so a change from null to false does raise notifications.
                if (this.value == value)
                    return;
                this.value = value;
                // AgreementValue is derived from this field, so it is announced before Value
                // itself.
                RaisePropertyChanged(nameof(AgreementValue));
                RaisePropertyChanged(nameof(Value));
            }
        }

        /// <summary>
        /// Not filled by either constructor; callers assign it separately.
        /// </summary>
        public string AgreementTranslatedText
        {
            get => agreementTranslatedText;
            set
            {
                if (agreementTranslatedText == value)
                    return;
                agreementTranslatedText = value;
                RaisePropertyChanged(nameof(AgreementTranslatedText));
            }
        }

        /// <summary>
        /// Copies every field into a new instance without running any setter, so no notification is
        /// raised for the copy. Reference-typed fields are shared with the original.
        /// </summary>
        public AgreementModel ShallowCopy() =>
            (AgreementModel)MemberwiseClone();
    }
}
