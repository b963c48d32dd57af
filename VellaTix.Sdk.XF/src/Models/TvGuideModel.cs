/*
 * Extends the base TV guide state with the data behind prime-time shortcuts, a play flag, section
 * visibility flags and per-platform date pickers. The Android picker is bounded by a minimum and a
 * maximum date. The iOS picker works from an explicit list of DatePickerModel items plus the
 * selected one. As in the base, each setter returns early on an equal value and raises one change
 * event; the selected prime-time index also raises the derived selection flag.
 */
using System.Collections.Generic;
using Dordenor.Video.Epg.Messages;
using VellaTix.Sdk.Portable.Models;
using System;


namespace VellaTix.Sdk.XF.Models
{
    public class TvGuideModel : TvGuideBaseModel
    {
        private bool _isPlayClicked;
        /// <summary>
        /// Prime times kept as the EPG message type, separate from the PrimeTimeModel sequence
        /// below. Each has its own setter and event, so updating one does not update the other.
        /// </summary>
        private List<EpgPrimeTime> _primeTimesOld;
        private IEnumerable<PrimeTimeModel> _primeTimes;
        private List<string> _primeTimesNames;
        /// <summary>
        /// Starts at 0, which IsPrimeTimeSelected treats as a selection, so a value of -1 must be
        /// set to mean none.
        /// </summary>
        private int _selectedPrimeTimeIndex;
        private int _selectedMinuteOld;

        /// <summary>
        /// The Android date bounds start as a fixed, very wide range, so the picker is effectively
        /// unbounded until real first and last available dates are set.
        /// </summary>
        private DateTime _firstAvailableDate = new DateTime(2000, 12, 12);
        private DateTime _lastAvailableDate = new DateTime(2100, 12, 12);
        private bool _isHoursListVisible;
        private bool _isPrimeTimesSectionVisible;
        private List<DatePickerModel> _datePickerItemsIos;
        private DatePickerModel _selectedDateIos;

        public bool IsPlayClicked
        {
            get => _isPlayClicked;
            set
            {
                if (_isPlayClicked == value)
                {
                    return;
                }
                _isPlayClicked = value;
                OnPropertyChanged(MemberNameHelper.GetMemberName(() => IsPlayClicked));
            }
        }

        public List<EpgPrimeTime> PrimeTimesOld
        {
            get => _primeTimesOld;
            set
            {
                // For List<T>, Equals is reference equality. Assigning a new list with the same
                // items raises the event, while items changed inside the same list raise nothing.
                if (Equals(PrimeTimesOld, value))
                {
                    return;
                }
                _primeTimesOld = value;
                OnPropertyChanged(MemberNameHelper.GetMemberName(() => PrimeTimesOld));
            }
        }

        public IEnumerable<PrimeTimeModel> PrimeTimes
        {
            get => _primeTimes;
            set
            {
                if (Equals(PrimeTimes, value))
                {
                    return;
                }
                _primeTimes = value;
                OnPropertyChanged(MemberNameHelper.GetMemberName(() => PrimeTimes));
            }
        }

        public List<string> PrimeTimesNames
        {
            get => _primeTimesNames;
            set
            {
                if (Equals(PrimeTimesNames, value))
                {
                    return;
                }
                _primeTimesNames = value;
                OnPropertyChanged(MemberNameHelper.GetMemberName(() => PrimeTimesNames));
            }
        }

        public int SelectedPrimeTimeIndex
        {
            get => _selectedPrimeTimeIndex;
            set
            {
                if (_selectedPrimeTimeIndex == value)
                {
                    return;
                }
                _selectedPrimeTimeIndex = value;
                // IsPrimeTimeSelected is derived from this index, so its change is raised first.
                OnPropertyChanged(MemberNameHelper.GetMemberName(() => IsPrimeTimeSelected));
                OnPropertyChanged(MemberNameHelper.GetMemberName(() => SelectedPrimeTimeIndex));
            }
        }

        public bool IsPrimeTimeSelected
        {
            // Any index of 0 or more counts as selected, and -1 or lower means no prime time is
            // chosen. For example, an index of 2 gives true and -1 gives false.
            get => SelectedPrimeTimeIndex > -1;
        }

        public int SelectedMinuteOld
        {
            get => _selectedMinuteOld;
            set
            {
                if (_selectedMinuteOld == value)
                {
                    return;
                }
                _selectedMinuteOld = value;
                OnPropertyChanged(MemberNameHelper.GetMemberName(() => SelectedMinuteOld));
            }
        }

        public bool IsHoursListVisible
        {
            get => _isHoursListVisible;
            set
            {
                if (_isHoursListVisible == value)
                {
                    return;
                }
                _isHoursListVisible = value;
                OnPropertyChanged(MemberNameHelper.GetMemberName(() => IsHoursListVisible));
            }
        }

        public bool IsPrimeTimesSectionVisible
        {
            get => _isPrimeTimesSectionVisible;
            set
            {
                if (_isPrimeTimesSectionVisible == value)
                {
                    return;
                }
                _isPrimeTimesSectionVisible = value;
                OnPropertyChanged(MemberNameHelper.GetMemberName(() => IsPrimeTimesSectionVisible));
            }
        }

        public DateTime DroidMinimumDate
        {
            get => _firstAvailableDate;
            set
            {
                // DateTime.Equals compares ticks only, so the same ticks with a different Kind
                // count as equal and raise nothing.
                if (DateTime.Equals(_firstAvailableDate, value))
                {
                    return;
                }
                _firstAvailableDate = value;
                OnPropertyChanged(MemberNameHelper.GetMemberName(() => DroidMinimumDate));
            }
        }

        public DateTime DroidMaximumDate
        {
            get => _lastAvailableDate;
            set
            {
                if (DateTime.Equals(_lastAvailableDate, value))
                {
                    return;
                }
                _lastAvailableDate = value;
                OnPropertyChanged(MemberNameHelper.GetMemberName(() => DroidMaximumDate));
            }
        }

        public List<DatePickerModel> DatePickerItemsIos
        {
            get => _datePickerItemsIos;
            set
            {
                if (Equals(DatePickerItemsIos, value))
                {
                    return;
                }

                _datePickerItemsIos = value;
                OnPropertyChanged(MemberNameHelper.GetMemberName(() => DatePickerItemsIos));
            }
        }

        public DatePickerModel SelectedDateIos
        {
            get => _selectedDateIos;
            set
            {
                // When both values are non-null and distinct references, this calls
                // DatePickerModel's own Equals, so an item that compares equal to the current one
                // is ignored.
                if (Equals(_selectedDateIos, value))
                {
                    return;
                }
                _selectedDateIos = value;
                OnPropertyChanged(MemberNameHelper.GetMemberName(() => SelectedDateIos));
            }
        }
    }
}
