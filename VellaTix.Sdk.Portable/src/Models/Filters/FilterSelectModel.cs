/*
 * Bindable model of a filter choice: a title, the selected index and option, the list of options
 * and an observable of selections. Each property raises a notification only when its value really
 * changes. The IFilterSelectModel members expose the same state typed as FilterOptionModel by
 * forwarding to the typed properties. FilterSelectModel and SortSelectModel fix the option type.
 */
using VellaTix.Sdk.Abstractions.Data;
using VellaTix.Sdk.Abstractions.Models;
using System;

namespace VellaTix.Sdk.Portable.Models.Filters
{
    public class FilterSelectModel<T> : BaseModel, IFilterSelectModel
        where T : FilterOptionModel
    {
        private string _title;
        public string Title
        {
            get => _title;
            set
            {
                if (String.Equals(_title, value, StringComparison.Ordinal)) return;
                _title = value;
                SetPropertyChanged(nameof(Title));
            }
        }

        private int _selectedIndex;
        public int SelectedIndex
        {
            get => _selectedIndex;
            set
            {
                if (_selectedIndex == value) return;
                _selectedIndex = value;
                SetPropertyChanged(nameof(SelectedIndex));
            }
        }

        private T _selectedFilter;
        public T SelectedFilter
        {
            get => _selectedFilter;
            set
            {
                // Because T is constrained to a class, this compares references, so an equal but
                // separate option object still counts as a change.
                if (_selectedFilter == value) return;
                _selectedFilter = value;
                SetPropertyChanged(nameof(SelectedFilter));
                // Both nameof calls yield "SelectedFilter", so listeners receive that name twice.
                SetPropertyChanged(nameof(IFilterSelectModel.SelectedFilter));
            }
        }
        

        private ThreadSafeObservableCollection<SelectOptionModel<T>> _optionsList;
        public ThreadSafeObservableCollection<SelectOptionModel<T>> OptionsList
        {
            get => _optionsList;
            set
            {
                if (_optionsList == value) return;
                _optionsList = value;
                SetPropertyChanged(nameof(OptionsList));
            }
        }

        private IObservable<T> _whenOptionSelected;
        public IObservable<T> WhenOptionSelected
        {
            get => _whenOptionSelected;
            set
            {
                if (_whenOptionSelected == value) return;
                _whenOptionSelected = value;
                SetPropertyChanged(nameof(WhenOptionSelected));
                SetPropertyChanged(nameof(IFilterSelectModel.WhenOptionSelected));
            }
        }
        /// <summary>
        /// Forwards to the typed property, so both views share one backing field.
        /// </summary>
        FilterOptionModel IFilterSelectModel.SelectedFilter
        {
            get => SelectedFilter;
            set
            {
                if (SelectedFilter == value) return;
                // A value that is not a T throws InvalidCastException here; null passes through.
                SelectedFilter = (T)value;
                SetPropertyChanged(nameof(SelectedFilter));
            }
        }
        /// <summary>
        /// IObservable is covariant and T is a reference type, so the typed observable can be
        /// returned as it is.
        /// </summary>
        IObservable<FilterOptionModel> IFilterSelectModel.WhenOptionSelected => WhenOptionSelected;
        public FilterSelectModel()
        {
            // The options list starts out empty rather than null.
            OptionsList = new ThreadSafeObservableCollection<SelectOptionModel<T>>();
        }
    }

    public class FilterSelectModel : FilterSelectModel<FilterOptionModel>
    {
        public FilterSelectModel()
        {

        }
    }

    public class SortSelectModel : FilterSelectModel<SortOptionModel>
    {
        public SortSelectModel()
        {

        }
    }
}
