/*
 * Holds the bindable state of a TV guide screen: the hours, days and channels to choose from,
 * program tiles grouped by channel and by hour, the flat program list, and the current channel,
 * hour and day selections. Each setter returns early when the new value equals the stored one, so
 * change events fire only on a real change. Read-only properties derived from other state raise no
 * events of their own. The setters of the properties they read raise those events, so a new
 * derived property needs the same wiring.
 */
using System;
using VellaTix.Sdk.Abstractions.Models;
using VellaTix.Sdk.Abstractions.Data;
using System.Linq;
using VellaTix.Sdk.Portable.Models;

namespace VellaTix.Sdk.XF.Models
{
    public class TvGuideBaseModel : BaseModel, ITvGuideModel
    {
        private ThreadSafeObservableCollection<TvGuideHourModel> _availableHours;
        private ThreadSafeObservableCollection<AvailableDayModel> _availableDays;
        private ThreadSafeObservableCollection<TvGuideChannelModel> _availableChannels;
        /// <summary>
        /// Program tiles are grouped here by channel string, and in the field below by
        /// HourMinuteModel.
        /// </summary>
        private TvGuideViewData<string> _channelViewData;
        private TvGuideViewData<HourMinuteModel> _hourViewData;
        private ThreadSafeObservableCollection<ITvGuideTileModel> _programsList;
        private bool _finishedLoading;
        private string _programListEmptyAlert;
        private ISelectedChannelModel _selectedChannel;
        private HourMinuteModel _selectedHour;
        private AvailableDayModel _selectedDay;

        public ThreadSafeObservableCollection<TvGuideHourModel> AvailableHours
        {
            get => _availableHours;
            set
            {
                if (Equals(AvailableHours, value))
                {
                    return;
                }
                _availableHours = value;
                OnPropertyChanged(MemberNameHelper.GetMemberName(() => AvailableHours));
            }
        }

        public ThreadSafeObservableCollection<AvailableDayModel> AvailableDays
        {
            get => _availableDays;
            set
            {
                if (Equals(AvailableDays, value))
                {
                    return;
                }
                _availableDays = value;
                OnPropertyChanged(MemberNameHelper.GetMemberName(() => AvailableDays));
            }
        }

        public ThreadSafeObservableCollection<TvGuideChannelModel> AvailableChannels
        {
            get => _availableChannels;
            set
            {
                if (Equals(AvailableChannels, value))
                {
                    return;
                }
                _availableChannels = value;
                OnPropertyChanged(MemberNameHelper.GetMemberName(() => AvailableChannels));
            }
        }

        public TvGuideViewData<string> ChannelViewData
        {
            get => _channelViewData;
            set
            {
                if (Equals(ChannelViewData, value))
                {
                    return;
                }
                _channelViewData = value;
                OnPropertyChanged(MemberNameHelper.GetMemberName(() => ChannelViewData));
            }
        }

        public TvGuideViewData<HourMinuteModel> HourViewData
        {
            get => _hourViewData;
            set
            {
                if (Equals(HourViewData, value))
                {
                    return;
                }
                _hourViewData = value;
                OnPropertyChanged(MemberNameHelper.GetMemberName(() => HourViewData));
            }
        }

        public ThreadSafeObservableCollection<ITvGuideTileModel> ProgramsList
        {
            get => _programsList;
            set
            {
                if (Equals(ProgramsList, value))
                {
                    return;
                }
                _programsList = value;
                // IsEmptyProgramList reads this list, so replacing the list must refresh that flag
                // too. Adding or removing items in the same collection raises neither event here.
                OnPropertyChanged(MemberNameHelper.GetMemberName(() => IsEmptyProgramList));
                OnPropertyChanged(MemberNameHelper.GetMemberName(() => ProgramsList));
            }
        }

        /// <summary>
        /// True only once loading has finished and a non-null list has no items. A null list gives
        /// false, because null?.Any() yields null, which is not equal to false. Before loading
        /// finishes, an empty list also gives false, so emptiness is never reported while loading
        /// is in progress.
        /// </summary>
        public bool IsEmptyProgramList
        {
            get
            {
                var isEmpty = false;
                if (FinishedLoading)
                {
                    if (ProgramsList?.Any() == false)
                    {
                        isEmpty = true;
                    }
                }
                return isEmpty;
            }
        }

        public bool FinishedLoading
        {
            get => _finishedLoading;
            set
            {
                if (_finishedLoading == value)
                {
                    return;
                }
                _finishedLoading = value;
                // The emptiness flag depends on this value, so its change is raised along with
                // this one.
                OnPropertyChanged(MemberNameHelper.GetMemberName(() => IsEmptyProgramList));
                OnPropertyChanged(MemberNameHelper.GetMemberName(() => FinishedLoading));
            }
        }

        public string ProgramListEmptyAlert
        {
            get => _programListEmptyAlert;
            set
            {
                // The comparison is ordinal, so a value that differs only in case still counts as
                // a change, and two nulls count as equal.
                if (string.Equals(_programListEmptyAlert, value, StringComparison.Ordinal))
                {
                    return;
                }
                _programListEmptyAlert = value;
                OnPropertyChanged(MemberNameHelper.GetMemberName(() => ProgramListEmptyAlert));
            }
        }

        public string SelectedDate
        {
            // Null while no day is selected.
            get => SelectedDay?.DayString;
        }

        public ISelectedChannelModel SelectedChannel
        {
            get => _selectedChannel;
            set
            {
                if (Equals(_selectedChannel, value))
                {
                    return;
                }
                _selectedChannel = value;
                OnPropertyChanged(MemberNameHelper.GetMemberName(() => SelectedChannel));
            }
        }

        public HourMinuteModel SelectedHour
        {
            get => _selectedHour;
            set
            {
                // This check uses ==, so whether two distinct HourMinuteModel instances with the
                // same time count as equal depends on that type.
                if (_selectedHour == value)
                {
                    return;
                }
                _selectedHour = value;
                OnPropertyChanged(MemberNameHelper.GetMemberName(() => SelectedHour));
            }
        }

        public bool IsDaysListLoaded
        {
            // True once a selected day has a non-blank day string; null, empty or whitespace
            // strings count as not loaded.
            get => !string.IsNullOrWhiteSpace(SelectedDate);
        }

        /// <summary>
        /// When no day is selected, this falls back to today's local date at midnight.
        /// </summary>
        public DateTime SelectedDateTime => (SelectedDay == null) ? DateTime.Now.Date : SelectedDay.Date.DateTime;

        public AvailableDayModel SelectedDay
        {
            get => _selectedDay;
            set
            {
                if (_selectedDay == value)
                {
                    return;
                }
                _selectedDay = value;
                // SelectedDate, IsDaysListLoaded and SelectedDateTime all read SelectedDay, so
                // each is raised here before SelectedDay itself.
                OnPropertyChanged(MemberNameHelper.GetMemberName(() => SelectedDate));
                OnPropertyChanged(MemberNameHelper.GetMemberName(() => IsDaysListLoaded));
                OnPropertyChanged(MemberNameHelper.GetMemberName(() => SelectedDateTime));
                OnPropertyChanged(MemberNameHelper.GetMemberName(() => SelectedDay));
            }
        }

        /// <summary>
        /// Every collection and view-data holder starts empty rather than null, so callers can use
        /// them at once. The day and hour selections keep their defaults, and the setters raise
        /// change events during construction.
        /// </summary>
        public TvGuideBaseModel()
        {
            AvailableHours = new ThreadSafeObservableCollection<TvGuideHourModel>();
            AvailableDays = new ThreadSafeObservableCollection<AvailableDayModel>();
            AvailableChannels = new ThreadSafeObservableCollection<TvGuideChannelModel>();
            HourViewData = new TvGuideViewData<HourMinuteModel>();
            ChannelViewData = new TvGuideViewData<string>();
            ProgramsList = new ThreadSafeObservableCollection<ITvGuideTileModel>();
            SelectedChannel = new SelectedChannelModel();
        }
    }
}
