/*
 * Holds one client agreement: its definition (codename, document link, name, text, rule, type,
 * external id), its group and the user's answer with when and from which IP it last changed. Every
 * property setter first compares the new value with the stored one and returns early when they
 * match, so OnPropertyChanged (inherited from BaseModel) is called only on a real change. Strings
 * use ordinal comparison, enums and primitives use ==, and the nullable date uses Nullable.Equals.
 * ShallowCopy gives a memberwise duplicate of the whole object.
 */
using Dordenor.Sdk.Abstractions.Models;
using Dordenor.Video.Agreements;
using System;

namespace Belberel.Sdk.Abstractions.Models
{
    /// <summary>
    /// Для получения списка клиентских соглашений с ответами.
    /// </summary>
    public class AgreementModel : BaseModel
    {
        #region Private fields
        /// <summary>
        /// Until a setter runs, these fields keep their C# defaults: strings are null,
        /// _definitionId is 0, _agreementValue is false, _lastChangeDate is null, and each enum
        /// holds its zero value.
        /// </summary>
        private string _definitionCodename;
        private string _definitionDocumentUrl;
        private string _definitionDocumentUrlDescription;
        private string _definitionExternalId;
        private int _definitionId;
        private string _definitionName;
        private AgreementRule _definitionRule;
        private string _definitionText;
        private AgreementType _definitionType;
        private string _groupCodename;
        private string _groupName;
        private DateTimeOffset? _lastChangeDate;
        private string _lastChangeIp;
        private bool _agreementValue;
        private string _agreementTranslatedText;
        #endregion Private fields

        #region Public properties
        /// <summary>
        /// Кодовое имя.
        /// </summary>
        public string DefinitionCodename
        {
            get { return _definitionCodename; }
            set
            {
                // The static string.Equals accepts nulls, so null to null counts as no change and
                // raises nothing. The ordinal comparison is case-sensitive: changing "abc" to
                // "ABC" stores the new value and notifies.
                if (string.Equals(_definitionCodename, value, StringComparison.Ordinal)) { return; }
                _definitionCodename = value;
                OnPropertyChanged(nameof(DefinitionCodename));
            }
        }

        /// <summary>
        /// Адрес документа с текстом соглашения.
        /// </summary>
        public string DefinitionDocumentUrl
        {
            get { return _definitionDocumentUrl; }
            set
            {
                if (string.Equals(_definitionDocumentUrl, value, StringComparison.Ordinal)) { return; }
                _definitionDocumentUrl = value;
                OnPropertyChanged(nameof(DefinitionDocumentUrl));
            }
        }

        /// <summary>
        /// Название документа с текстом соглашения.
        /// </summary>
        public string DefinitionDocumentUrlDescription
        {
            get { return _definitionDocumentUrlDescription; }
            set
            {
                if (string.Equals(_definitionDocumentUrlDescription, value, StringComparison.Ordinal)) { return; }
                _definitionDocumentUrlDescription = value;
                OnPropertyChanged(nameof(DefinitionDocumentUrlDescription));
            }
        }

        /// <summary>
        /// Внешний идентификатор вручную назначаемый. 
        /// (Например, идентификатор соглашения в другой системе. 
        /// В случае, если соглашение пришло с платформы, то речь идет об ID соглашения на платформе).
        /// </summary>
        public string DefinitionExternalId
        {
            get { return _definitionExternalId; }
            set
            {
                if (string.Equals(_definitionExternalId, value, StringComparison.Ordinal)) { return; }
                _definitionExternalId = value;
                OnPropertyChanged(nameof(DefinitionExternalId));
            }
        }

        /// <summary>
        /// Идентификатор.
        /// </summary>
        public int DefinitionId
        {
            get { return _definitionId; }
            set
            {
                // Because the field starts at 0, assigning 0 to a fresh instance stores nothing
                // and raises no notification.
                if (_definitionId == value) { return; }
                _definitionId = value;
                OnPropertyChanged(nameof(DefinitionId));
            }
        }

        /// <summary>
        /// Локализуемое через ресурс наименование соглашения.
        /// </summary>
        public string DefinitionName
        {
            get { return _definitionName; }
            set
            {
                if (string.Equals(_definitionName, value, StringComparison.Ordinal)) { return; }
                _definitionName = value;
                OnPropertyChanged(nameof(DefinitionName));
            }
        }

        /// <summary>
        /// Тип правила применения.
        /// </summary>
        public AgreementRule DefinitionRule
        {
            get { return _definitionRule; }
            set
            {
                // Enum values compare by their underlying number, so assigning the enum's zero
                // value to a fresh instance raises no notification.
                if (_definitionRule == value) { return; }
                _definitionRule = value;
                OnPropertyChanged(nameof(DefinitionRule));
            }
        }

        /// <summary>
        /// Локализуемое через ресурс текст описания соглашения.
        /// </summary>
        public string DefinitionText
        {
            get { return _definitionText; }
            set
            {
                if (string.Equals(_definitionText, value, StringComparison.Ordinal)) { return; }
                _definitionText = value;
                OnPropertyChanged(nameof(DefinitionText));
            }
        }

        /// <summary>
        /// Тип.
        /// </summary>
        public AgreementType DefinitionType
        {
            get { return _definitionType; }
            set
            {
                if (_definitionType == value) { return; }
                _definitionType = value;
                OnPropertyChanged(nameof(DefinitionType));
            }
        }

        /// <summary>
        /// Кодовое имя.
        /// </summary>
        public string GroupCodename
        {
            get { return _groupCodename; }
            set
            {
                if (string.Equals(_groupCodename, value, StringComparison.Ordinal)) { return; }
                _groupCodename = value;
                OnPropertyChanged(nameof(GroupCodename));
            }
        }

        /// <summary>
        /// Локализуемое через ресурс наименование назначения группы.
        /// </summary>
        public string GroupName
        {
            get { return _groupName; }
            set
            {
                if (string.Equals(_groupName, value, StringComparison.Ordinal)) { return; }
                _groupName = value;
                OnPropertyChanged(nameof(GroupName));
            }
        }

        /// <summary>
        /// Дата последнего изменения.
        /// </summary>
        public DateTimeOffset? LastChangeDate
        {
            get { return _lastChangeDate; }
            set
            {
                // Nullable.Equals treats two nulls as equal, and null against any value as a
                // change. Two DateTimeOffset values compare by the instant they denote, not by
                // their offset. For example, 12:00+03:00 replacing 09:00+00:00 counts as equal, so
                // the old offset is kept and nothing is raised.
                if (Nullable.Equals(_lastChangeDate, value)) { return; }
                _lastChangeDate = value;
                OnPropertyChanged(nameof(LastChangeDate));
            }
        }

        /// <summary>
        /// IP адрес последнего изменения.
        /// </summary>
        public string LastChangeIp
        {
            get { return _lastChangeIp; }
            set
            {
                // The same ordinal, null-tolerant comparison as the other string setters applies,
                // so the text is compared exactly as stored.
                if (string.Equals(_lastChangeIp, value, StringComparison.Ordinal)) { return; }
                _lastChangeIp = value;
                OnPropertyChanged(nameof(LastChangeIp));
            }
        }

        /// <summary>
        /// Выбранное пользователем значение для клиентского соглашения.
        /// </summary>
        public bool AgreementValue
        {
            get { return  _agreementValue; }
            set
            {
                // A fresh instance already holds false, so assigning false raises no notification;
                // only a switch to true, or back again, does.
                if (_agreementValue == value) { return; }
                _agreementValue = value;
                OnPropertyChanged(nameof(AgreementValue));
            }
        }

        /// <summary>
        /// Переведенное описание выбранного пользователем соглашения.
        /// </summary>
        public string AgreementTranslatedText
        {
            get { return _agreementTranslatedText; }
            set
            {
                // Any difference in case or whitespace in the translated text counts as a change
                // and triggers a notification.
                if (string.Equals(_agreementTranslatedText, value, StringComparison.Ordinal)) { return; }
                _agreementTranslatedText = value;
                OnPropertyChanged(nameof(AgreementTranslatedText));
            }
        }

        #endregion Public properties

        #region Public methods
        /// <summary>
        /// MemberwiseClone copies every field, including those declared in BaseModel, into a new
        /// object without running any setter, so the copy raises no property notifications. All
        /// fields declared here are strings, value types, enums or a nullable struct. Assigning a
        /// property on the copy therefore leaves the original's fields unchanged.
        /// </summary>
        public AgreementModel ShallowCopy()
        {
            return (AgreementModel)MemberwiseClone();
        }
        #endregion Public methods
    }
}
