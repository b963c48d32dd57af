/*
 * Describes one filter picker: its title, the chosen option with its index, and a stream that
 * emits each selected option.
 */
using System;

namespace VellaTix.Sdk.Portable.Models.Filters
{
    public interface IFilterSelectModel
    {
        string Title { get; set; }

        FilterOptionModel SelectedFilter { get; set; }

        int SelectedIndex { get; set; }

        IObservable<FilterOptionModel> WhenOptionSelected { get; }
    }
}
