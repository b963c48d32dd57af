/*
 * Holds the help and shop links and two visibility flags for an app update screen, raising a
 * change notification from each setter only when the value really changes.
 */
using System;
using VellaTix.Sdk.Abstractions.Models;

namespace VellaTix.Sdk.XF.Models
{
    public class AppUpdateModel : BaseModel
    {
        private Uri _helpUri;
        private Uri _shopUri;
        private bool _isContinueVisible;
        private bool _isFaqVisible;

        public Uri HelpUri
        {
            get => _helpUri;
            set
            {
                // Uri overloads ==, so two separately created Uri objects with the same address
                // count as equal and do not trigger a notification.
                if (_helpUri == value) return;
                _helpUri = value;
                OnPropertyChanged();
            }
        }

        public Uri ShopUri
        {
            get => _shopUri;
            set
            {
                if (_shopUri == value) return;
                _shopUri = value;
                OnPropertyChanged();
            }
        }

        public bool IsContinueVisible
        {
            get => _isContinueVisible;
            set
            {
                if (_isContinueVisible == value) return;
                _isContinueVisible = value;
                OnPropertyChanged();
            }
        }

        public bool IsFaqVisible
        {
            get => _isFaqVisible;
            set
            {
                if (_isFaqVisible == value) return;
                _isFaqVisible = value;
                OnPropertyChanged();
            }
        }
    }
}
