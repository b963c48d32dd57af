/*
 * Gives page code shortcuts to the bound view model's guide state, so it can read and write it
 * without repeating null checks. Each getter walks from BindingContext through the view model,
 * Model and LiveData with null-conditional access, and falls back to null, false or 0 when any
 * link is missing. Each setter does nothing in that case. Nothing is cached, so every access
 * reflects the current BindingContext.
 */
using System.Collections.Generic;
using System.Windows.Input;
using VellaTix.Sdk.Abstractions.LiveData;
using VellaTix.Sdk.XF.Controls;
using VellaTix.Sdk.XF.ViewModels;
using Xamarin.Forms;

namespace VellaTix.Sdk.XF.Pages
{
    public partial class TvGuideByHoursPage : BaseTemplatedPage
    {
        /// <summary>
        /// Null when BindingContext is unset or holds another type, which is the case every
        /// accessor below falls back on.
        /// </summary>
        private TvGuideByHoursViewModel? ViewModel => this.BindingContext as TvGuideByHoursViewModel;

        #region Bindings

        /// <summary>
        /// Null rather than 0 when any link up to Items is missing, so callers can tell absent data
        /// from an empty day list.
        /// </summary>
        private int? DayItemsCount
        {
            get => this.ViewModel?.Model?.LiveData?.AvailableDays?.Items?.Count;
        }

        private IList<TvGuideHourEmbedded>? AvailableHours
        {
            get => this.ViewModel?.Model?.LiveData?.AvailableHours;
        }
        private IList<AssetLiveData>? ProgramItems
        {
            get => this.ViewModel?.Model?.LiveData?.ProgramItems;
        }
        private bool IsPrimeTimesSectionVisible
        {
            get => this.ViewModel?.Model?.IsPrimeTimesSectionVisible ?? false;
            set
            {
                var model = this.ViewModel?.Model;
                if (model != null)
                {
                    model.IsPrimeTimesSectionVisible = value;
                }
            }
        }
        private IList<string>? PrimeTimesNames
        {
            get => this.ViewModel?.Model?.PrimeTimesNames;
            set
            {
                var model = this.ViewModel?.Model;
                if (model != null)
                {
                    model.PrimeTimesNames = value;
                }
            }
        }
        private int SelectedPrimeTimeIndex
        {
            // A missing model reads as 0 here, the same value as a real selection of index 0.
            get => this.ViewModel?.Model?.SelectedPrimeTimeIndex ?? default;
            set
            {
                var model = this.ViewModel?.Model;
                if (model != null)
                {
                    model.SelectedPrimeTimeIndex = value;
                }
            }
        }
        /// <summary>
        /// Reads and writes the same model flag as IsPrimeTimesSectionVisible, so a change through
        /// either property shows in both.
        /// </summary>
        private bool IsPrimeTimesSectionVisibleByModel
        {
            get => this.ViewModel?.Model?.IsPrimeTimesSectionVisible ?? false;
            set
            {
                var model = this.ViewModel?.Model;
                if (model != null)
                {
                    model.IsPrimeTimesSectionVisible = value;
                }
            }
        }
        /// <summary>
        /// Unlike most setters here, this one writes to the view model itself, so it needs only the
        /// view model and not a Model.
        /// </summary>
        private ICommand? ShowChannelSelectTapCommand
        {
            get => this.ViewModel?.ShowChannelSelectTapCommand;
            set
            {
                var viewModel = this.ViewModel;
                if (viewModel != null)
                {
                    viewModel.ShowChannelSelectTapCommand = value;
                }
            }
        }
        private bool IsLoadingIndicatorVisible
        {
            get => this.ViewModel?.IsLoadingIndicatorVisible ?? false;
            set
            {
                var viewModel = this.ViewModel;
                if (viewModel != null)
                {
                    viewModel.IsLoadingIndicatorVisible = value;
                }
            }
        }
        /// <summary>
        /// Backed by LiveData.IsEmptyProgramList. A value set before LiveData exists is dropped, so
        /// it must be set again once LiveData is present.
        /// </summary>
        private bool IsEmptyProgramListVisible
        {
            get => this.ViewModel?.Model?.LiveData?.IsEmptyProgramList ?? false;
            set
            {
                var liveData = this.ViewModel?.Model?.LiveData;
                if (liveData != null)
                {
                    liveData.IsEmptyProgramList = value;
                }
            }
        }
        /// <summary>
        /// Maps onto LiveData.ProgramListEmptyAlert.
        /// </summary>
        private string? EmptyProgramListAlert
        {
            get => this.ViewModel?.Model?.LiveData?.ProgramListEmptyAlert;
            set
            {
                var liveData = this.ViewModel?.Model?.LiveData;
                if (liveData != null)
                {
                    liveData.ProgramListEmptyAlert = value;
                }
            }
        }

        #endregion
    }
}
