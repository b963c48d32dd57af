/*
 * Represents one entry in a TV guide hour strip: its display text, the hour and minute it stands
 * for, and whether it is the current time or the selected entry. An opacity derived from the
 * selection dims unselected entries.
 */
using System;
using VellaTix.Sdk.Abstractions.Models;
using HourMinuteModel = VellaTix.Sdk.Portable.Models.HourMinuteModel;

namespace VellaTix.Sdk.XF.Models
{
    public class TvGuideHourModel : BaseModel
    {
        private string _stringHour;
        private HourMinuteModel _hourMinuteModel;
        private bool _isCurrentTime;
        private bool _isSelected;

        public string StringHour
        {
            get => _stringHour;
            set
            {
                if (string.Equals(_stringHour, value, StringComparison.Ordinal))
                {
                    return;
                }
                _stringHour = value;
                OnPropertyChanged(MemberNameHelper.GetMemberName(() => StringHour));
            }
        }

        public HourMinuteModel HourMinuteModel
        {
            get => _hourMinuteModel;
            set
            {
                // This check uses ==, so whether distinct HourMinuteModel instances count as equal
                // depends on that type.
                if (_hourMinuteModel == value)
                {
                    return;
                }
                _hourMinuteModel = value;
                OnPropertyChanged(MemberNameHelper.GetMemberName(() => HourMinuteModel));
            }
        }

        public bool IsCurrentTime
        {
            get => _isCurrentTime;
            set
            {
                if (_isCurrentTime == value)
                {
                    return;
                }
                _isCurrentTime = value;
                OnPropertyChanged(MemberNameHelper.GetMemberName(() => IsCurrentTime));
            }
        }

        public bool IsSelected
        {
            get => _isSelected;
            set
            {
                if (_isSelected == value)
                {
                    return;
                }
                _isSelected = value;
                // BoxOpacity is computed from IsSelected and has no setter, so its change is
                // raised here.
                OnPropertyChanged(MemberNameHelper.GetMemberName(() => BoxOpacity));
                OnPropertyChanged(MemberNameHelper.GetMemberName(() => IsSelected));
            }
        }

        /// <summary>
        /// Returns 0.54 for an unselected entry and 1.0 for a selected one. A new instance starts
        /// unselected, so it starts at 0.54.
        /// </summary>
        public double BoxOpacity
        {
            get
            {
                if (IsSelected == false)
                {
                    return 0.54;
                }

                return 1.0;
            }
        }
    }
}
