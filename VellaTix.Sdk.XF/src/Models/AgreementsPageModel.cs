/*
 * State for an agreements page that a view can bind to. Each property setter stores its value and
 * calls the inherited OnPropertyChanged, but skips both when the new value equals the current one,
 * so bindings hear only real changes. The flags govern button visibility and enablement, the extra
 * info text and content visibility. The agreements collection is created in the constructor, so it
 * starts empty rather than null.
 */
using System;
using VellaTix.Sdk.Abstractions.Data;
using VellaTix.Sdk.Abstractions.Models;

namespace VellaTix.Sdk.XF.Models
{
    public class AgreementsPageModel : BaseModel
    {
        /// <summary>
        /// The class only stores this callback and announces when it changes; nothing here invokes
        /// it, so whoever loads the data must call it.
        /// </summary>
        private Action _onDataLoadCompleteAction;
        private bool _isNegativeButtonVisible;
        private bool _isPositiveButtonEnabled;
        private bool _showAdditionalAgreementsInfo;
        private bool _isContentVisible;
        private bool _navigatedFromSettings;
        private string _additionalAgreementsInfo;
        private ThreadSafeObservableCollection<AgreementModel> _agreementsList;

        public Action OnDataLoadCompleteAction
        {
            get => _onDataLoadCompleteAction;
            set
            {
                // Delegate equality compares the target object and method, so assigning another
                // delegate wrapping the same method on the same instance counts as unchanged and
                // raises no notification.
                if (Equals(_onDataLoadCompleteAction, value)) return;
                _onDataLoadCompleteAction = value;
                OnPropertyChanged();
            }
        }

        public bool IsNegativeButtonVisible
        {
            get => _isNegativeButtonVisible;
            set
            {
                if (_isNegativeButtonVisible == value) return;
                _isNegativeButtonVisible = value;
                OnPropertyChanged();
            }
        }

        public bool IsPositiveButtonEnabled
        {
            get => _isPositiveButtonEnabled;
            set
            {
                if (_isPositiveButtonEnabled == value) return;
                _isPositiveButtonEnabled = value;
                OnPropertyChanged();
            }
        }

        public bool ShowAdditionalAgreementsInfo
        {
            get => _showAdditionalAgreementsInfo;
            set
            {
                if (_showAdditionalAgreementsInfo == value) return;
                _showAdditionalAgreementsInfo = value;
                OnPropertyChanged();
            }
        }

        public bool IsContentVisible
        {
            get => _isContentVisible;
            set
            {
                if (_isContentVisible == value) return;
                _isContentVisible = value;
                OnPropertyChanged();
            }
        }

        public bool NavigatedFromSettings
        {
            get => _navigatedFromSettings;
            set
            {
                if (_navigatedFromSettings == value) return;
                _navigatedFromSettings = value;
                OnPropertyChanged();
            }
        }

        public string AdditionalAgreementsInfo
        {
            get => _additionalAgreementsInfo;
            set
            {
                // Ordinal comparison is case-sensitive, so "Terms" and "terms" count as different
                // and notify; null replacing null counts as unchanged.
                if (string.Equals(_additionalAgreementsInfo, value, StringComparison.Ordinal)) return;
                _additionalAgreementsInfo = value;
                OnPropertyChanged();
            }
        }

        public ThreadSafeObservableCollection<AgreementModel> AgreementsList
        {
            get => _agreementsList;
            set
            {
                // Items added to or removed from the existing collection do not pass through this
                // setter; only swapping in a different collection object raises the notification
                // here.
                if (Equals(_agreementsList, value)) return;
                _agreementsList = value;
                OnPropertyChanged();
            }
        }

        public AgreementsPageModel()
        {
            // Going through the setter raises one change notification during construction; the
            // setter still accepts null later, so consumers should not assume the list stays
            // non-null.
            AgreementsList = new ThreadSafeObservableCollection<AgreementModel>();
        }
    }
}
