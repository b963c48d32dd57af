/*
 * Filter selector holding a title, the chosen option and its index, and an observable of option
 * selections.
 */
using System;

namespace VellaTix.Sdk.XF.Models
{
    public interface IFilterSelectModel
    {
        string Title { get; set; }
        FilterOptionModel SelectedFilter { get; set; }
        int SelectedIndex { get; set; }
        IObservable<FilterOptionModel> WhenOptionSelected { get; }
    }
}
