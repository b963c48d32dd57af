/*
 * Holds the state of a selectable list of filter or sort options for data binding: a title, a list
 * of option wrappers, the chosen option, its index and an observable of selections. A setter
 * raises its property-change notification only when the new value differs from the current one.
 * This keeps bindings from refreshing when the same value is assigned again. Changes to the
 * selected filter or the selection observable also raise "SelectedFilterName", so a display name
 * that depends on them can refresh. The non-generic interface view maps onto the typed members.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using Dordenor.Sdk.Abstractions.Common;
using Dordenor.Sdk.Abstractions.Data;
using Dordenor.Sdk.Abstractions.Models;
using Dordenor.Sdk.Portable.Common;
using VellaTix.Sdk.Portable.Common;

namespace VellaTix.Sdk.XF.Models
{
    public class FilterSelectModel<TFilter> : BaseModel, IFilterSelectModel
        where TFilter : FilterOptionModel
    {
        private string title;
        private int selectedIndex;
        private TFilter selectedFilter;
        private ThreadSafeObservableCollection<SelectOptionModel<TFilter>> optionsList;
        private IObservable<TFilter> whenOptionSelected;

        public string Title
        {
            get => title;
            set
            {
                // Ordinal comparison, so a value that differs only in letter case still counts as
                // a change.
                if (string.Equals(title, value, StringComparison.Ordinal))
                {
                    return;
                }

                title = value;
                OnPropertyChanged(nameof(Title));
            }
        }

        /// <summary>
        /// Stored separately from SelectedFilter; setting one does not update the other here.
        /// </summary>
        public int SelectedIndex
        {
            get => selectedIndex;
            set
            {
                if (selectedIndex == value)
                {
                    return;
                }

                selectedIndex = value;
                OnPropertyChanged(nameof(SelectedIndex));
            }
        }

        public TFilter SelectedFilter
        {
            get => selectedFilter;
            set
            {
                if (Equals(selectedFilter, value))
                {
                    return;
                }

                selectedFilter = value;
                OnPropertyChanged("SelectedFilterName");
                OnPropertyChanged(nameof(SelectedFilter));
            }
        }

        public ThreadSafeObservableCollection<SelectOptionModel<TFilter>> OptionsList
        {
            get => optionsList;
            set
            {
                if (Equals(optionsList, value))
                {
                    return;
                }

                optionsList = value;
                OnPropertyChanged(nameof(OptionsList));
            }
        }

        public IObservable<TFilter> WhenOptionSelected
        {
            get => whenOptionSelected;
            set
            {
                if (Equals(whenOptionSelected, value))
                {
                    return;
                }

                whenOptionSelected = value;
                OnPropertyChanged("SelectedFilterName");
                OnPropertyChanged(nameof(WhenOptionSelected));
            }
        }

        public FilterSelectModel()
        {
            // Goes through the setter, so the list starts empty rather than null and a change
            // notification is raised.
            OptionsList = new ThreadSafeObservableCollection<SelectOptionModel<TFilter>>();
        }

        FilterOptionModel IFilterSelectModel.SelectedFilter
        {
            get => SelectedFilter;
            set
            {
                if (Equals(SelectedFilter, value))
                {
                    return;
                }

                // The cast throws InvalidCastException for a non-null option that is not a
                // TFilter, such as a plain FilterOptionModel passed to a SortSelectModel; null
                // passes through.
                SelectedFilter = (TFilter)value;
                OnPropertyChanged("SelectedFilterName");
            }
        }

        /// <summary>
        /// Needs no wrapper because IObservable is covariant and TFilter is a reference type
        /// derived from FilterOptionModel.
        /// </summary>
        IObservable<FilterOptionModel> IFilterSelectModel.WhenOptionSelected => WhenOptionSelected;
    }

    /// <summary>
    /// Fixes the option type to FilterOptionModel for plain filter lists.
    /// </summary>
    public class FilterSelectModel : FilterSelectModel<FilterOptionModel>
    {

    }

    /// <summary>
    /// Fixes the option type to SortOptionModel, so the interface setter accepts only sort options.
    /// </summary>
    public class SortSelectModel : FilterSelectModel<SortOptionModel>
    {

    }
}
