/*
 * Describes the state a TV guide view binds to: thread-safe collections of hours, days, channels
 * and programmes, flags for loading and an empty list, the selected date and the empty-list alert
 * text.
 */
using VellaTix.Sdk.Abstractions.Models;
using VellaTix.Sdk.Abstractions.Data;
using System;

namespace VellaTix.Sdk.XF.Models
{
    public interface ITvGuideModel
    {
        ThreadSafeObservableCollection<TvGuideHourModel> AvailableHours { get; set; }
        ThreadSafeObservableCollection<AvailableDayModel> AvailableDays { get; set; }
        ThreadSafeObservableCollection<TvGuideChannelModel> AvailableChannels { get; set; }
        ThreadSafeObservableCollection<ITvGuideTileModel> ProgramsList { get; set; }
        bool IsEmptyProgramList { get; }        
        bool IsDaysListLoaded { get; }

        /// <summary>
        /// SelectedDateTime and SelectedDate have getters only, so implementations supply them and
        /// callers cannot set them.
        /// </summary>
        DateTime SelectedDateTime { get; }
        bool FinishedLoading { get; set; }        
        string ProgramListEmptyAlert { get; set; }
        string SelectedDate { get; }
        /// <summary>
        /// Currently selected channel on list
        /// </summary>
        ISelectedChannelModel SelectedChannel { get; set; }
    }
}
