/*
 * Bindable filter option models. Each setter returns early on an equal value; otherwise it stores
 * the value and raises a change notification through SetPropertyChanged. The base option holds
 * index, selection state, name and codename, plus AdditionalData, which raises no notification.
 * The series variant adds an optional season number and the sort variant adds a descending flag.
 */
using VellaTix.Sdk.Abstractions.Models;
using System;

namespace VellaTix.Sdk.Portable.Models.Filters
{
    public class FilterOptionModel : BaseModel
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
                // The comparison is ordinal, so a change in letter case counts as a change, while
                // two nulls count as equal.
                if (String.Equals(_name, value, StringComparison.Ordinal))
                    return;
                _name = value;
                SetPropertyChanged(nameof(Name));
            }
        }
        private string _codename;
        public string Codename
        {
            get => _codename;
            set
            {
                if (String.Equals(_codename, value, StringComparison.Ordinal))
                    return;
                _codename = value;
                SetPropertyChanged(nameof(Codename));
            }
        }

        /// <summary>
        /// What the option stands for, kept for the caller (e.g. a season's episode group).
        /// </summary>
        public object AdditionalData { get; set; }
    }

    /// <summary>
    /// Adds an optional season number to a filter option.
    /// </summary>
    public class SeriesFilterOptionModel : FilterOptionModel
    {
        private int? _seasonNumber;
        public int? SeasonNumber
        {
            get => _seasonNumber;
            set
            {
                // Nullable.Equals treats two nulls as equal and null as different from any number.
                if (Nullable.Equals(_seasonNumber, value)) return;
                _seasonNumber = value;
                SetPropertyChanged(nameof(SeasonNumber));
            }
        }
    }

    /// <summary>
    /// Adds a descending flag to a filter option.
    /// </summary>
    public class SortOptionModel : FilterOptionModel
    {
        private bool _descending;
        public bool Descending
        {
            get => _descending;
            set
            {
                if (_descending == value) return;
                _descending = value;
                SetPropertyChanged(nameof(Descending));
            }
        }
    }
}
