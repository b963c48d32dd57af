/*
 * Bindable entries for a selection list: index, selection state and name. The generic form adds a
 * Source value of type T. Each setter raises a change notification only when the value differs.
 */
using VellaTix.Sdk.Abstractions.Data;
using VellaTix.Sdk.Abstractions.Models;
using System;

namespace VellaTix.Sdk.Portable.Models.Filters
{
    public class SelectOptionModel<T> : SelectOptionModel
    {
        private T _source;
        public T Source
        {
            get => _source;
            set
            {
                // object.Equals accepts null on either side and uses T's own Equals, so an equal
                // value or an object equal by Equals raises nothing.
                if (object.Equals(_source, value)) return;
                _source = value;
                SetPropertyChanged(nameof(Source));
            }
        }
    }

    public class SelectOptionModel : BaseModel
    {
        private int _index;
        public int Index
        {
            get => _index;
            set
            {
                if (_index == value) return;
                _index = value;
                SetPropertyChanged(nameof(Index));
            }
        }
        private bool _isSelected;
        public bool IsSelected
        {
            get => _isSelected;
            set
            {
                if (_isSelected == value) return;
                _isSelected = value;
                SetPropertyChanged(nameof(IsSelected));
            }
        }
        private string _name;
        public string Name
        {
            get => _name;
            set
            {
                // The comparison is ordinal, so a change in letter case raises a notification.
                if (String.Equals(_name, value, StringComparison.Ordinal))
                    return;
                _name = value;
                SetPropertyChanged(nameof(Name));
            }
        }
    }
}
