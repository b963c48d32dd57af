/*
 * Raises PropertyChanged for the properties of derived models. The named helpers all forward to
 * RaisePropertyChanged. The SetProperty overloads store a value and raise the event only when it
 * differs from the current one, and return whether it changed.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using PropertyChanged;

namespace VellaTix.Sdk.Abstractions.Models
{
    [AddINotifyPropertyChangedInterface]
    public abstract class BaseModel : INotifyPropertyChanged
    {
        /// <summary>
        /// Declared once here so the woven setters in every subclass raise this one event.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// With no handlers attached the null-conditional call does nothing. CallerMemberName
        /// supplies the calling property's name when none is passed.
        /// </summary>
        protected void RaisePropertyChanged([CallerMemberName] string propertyName = null)
            => PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));

        protected void OnPropertyChanged([CallerMemberName] string propertyName = null)
            => RaisePropertyChanged(propertyName);

        protected void InvokePropertyChanged([CallerMemberName] string propertyName = null)
            => RaisePropertyChanged(propertyName);

        /// <summary>
        /// Unlike the other helpers this has no CallerMemberName, so the caller must pass the name.
        /// </summary>
        protected void SetPropertyChanged(string propertyName)
            => RaisePropertyChanged(propertyName);

        protected void NotifyPropertyChanged([CallerMemberName] string propertyName = null)
            => RaisePropertyChanged(propertyName);

        /// <summary>
        /// Raises with the caller's own args instance as given.
        /// </summary>
        protected void NotifyPropertyChanged(PropertyChangedEventArgs args)
            => PropertyChanged?.Invoke(this, args);

        /// <summary>
        /// Stores the value and raises PropertyChanged, unless it equals the current one.
        /// </summary>
        protected bool SetProperty<T>(ref T field, T value, [CallerMemberName] string propertyName = null)
            => SetProperty(ref field, value, EqualityComparer<T>.Default, propertyName);

        protected bool SetProperty<T>(ref T field, T value, IEqualityComparer<T> comparer, [CallerMemberName] string propertyName = null)
        {
            // The comparer alone decides equality; when values are equal the field is left as it
            // was and no event fires.
            if (comparer.Equals(field, value))
            {
                return false;
            }

            // The field is stored before raising so handlers that read the property see the new
            // value.
            field = value;
            RaisePropertyChanged(propertyName);
            return true;
        }

        protected bool SetProperty(ref string field, string value, StringComparison comparison, [CallerMemberName] string propertyName = null)
        {
            // For example, with OrdinalIgnoreCase, setting "ABC" over "abc" returns false and
            // keeps "abc".
            if (string.Equals(field, value, comparison))
            {
                return false;
            }

            field = value;
            RaisePropertyChanged(propertyName);
            return true;
        }
    }
}
