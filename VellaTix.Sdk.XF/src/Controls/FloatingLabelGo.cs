/*
 * Entry that carries two focus callbacks and a focus flag as plain, non-bindable properties. Each
 * setter raises a property-changed notification only when the value actually changes, and the
 * class itself never invokes the callbacks or sets the flag.
 */
using System;
using Xamarin.Forms;

namespace VellaTix.Sdk.XF.Controls
{
    public class FloatingLabelGo : Entry
    {
        private Action _focusStarted;
        private Action _focusEnded;

        private bool _isFocusedOn;

        public Action FocusStarted
        {
            get => _focusStarted;
            set
            {
                // Delegate equality compares target and method, so assigning an equivalent handler
                // is ignored.
                if (Equals(_focusStarted, value))
                    return;

                _focusStarted = value;
                OnPropertyChanged(nameof(FocusStarted));
            }
        }

        public Action FocusEnded
        {
            get => _focusEnded;
            set
            {
                if (Equals(_focusEnded, value))
                    return;

                _focusEnded = value;
                OnPropertyChanged(nameof(FocusEnded));
            }
        }

        public bool IsFocusedOn
        {
            get => _isFocusedOn;
            set
            {
                if (_isFocusedOn == value)
                    return;

                _isFocusedOn = value;
                OnPropertyChanged(nameof(IsFocusedOn));
            }
        }
    }
}
