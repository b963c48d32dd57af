using Dordenor.Player.Plugins.Abstractions;
using VellaTix.Sdk.Abstractions.Data;
using VellaTix.Sdk.Abstractions.LiveData;
using VellaTix.Sdk.Abstractions.Models;
using VellaTix.Sdk.Portable.Models;
using VellaTix.Sdk.XF.Models;
using System;
using System.Collections.Generic;

namespace VellaTix.Sdk.XF.ViewModels
{
    /// <summary>
    /// Модель tv gui
    /// </summary>
    public class TvGuideModel : BaseModel
    {
        /// <summary>
        /// Минимальная дата
        /// </summary>
        private DateTime minimumDate = new DateTime(2000, 12, 12);

        /// <summary>
        /// Максимальная дата
        /// </summary>
        private DateTime maximumDate = new DateTime(2100, 12, 12);

        /// <summary>
        /// Признак всплывающего окна
        /// </summary>
        private bool isPlayClicked;

        /// <summary>
        /// Признак всплывающего окна
        /// </summary>
        public bool IsPlayClicked
        {
            // The getter returns the field directly; only the setter raises change notifications.
            get => isPlayClicked;
            set
            {
                // Skipping equal values means setting the same flag twice raises no second
                // notification, so bound handlers run once per real change.
                if (isPlayClicked == value)
                    return;

                isPlayClicked = value;

                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Выбранная дата
        /// </summary>
        private DateTime selectedDroidDate;

        /// <summary>
        /// Выбранная дата
        /// </summary>
        public DateTime SelectedDateDroid
        {
            get => selectedDroidDate;
            set
            {
                // DateTime.Equals compares ticks only and ignores Kind, so a local and a UTC value
                // with the same ticks count as equal and raise no notification.
                if (DateTime.Equals(selectedDroidDate, value))
                    return;

                selectedDroidDate = value;

                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Максимальный лимит календаря Android устройства
        /// </summary>
        public DateTime DroidMaximumDate
        {
            // The default upper limit is 12 Dec 2100. It is not checked against DroidMinimumDate
            // or SelectedDateDroid, so callers must keep minimum ≤ selected ≤ maximum themselves.
            get => maximumDate;
            set
            {
                if (DateTime.Equals(maximumDate, value))
                    return;

                maximumDate = value;

                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Минимальный лимит календаря Android устройства
        /// </summary>
        public DateTime DroidMinimumDate
        {
            // The default lower limit is 12 Dec 2000. Assigning it does not adjust
            // SelectedDateDroid.
            get => minimumDate;
            set
            {
                if (DateTime.Equals(minimumDate, value))
                    return;

                minimumDate = value;

                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Список дат
        /// </summary>
        private List<DatePickerModel> datePickerItems;

        /// <summary>
        /// Список дат
        /// </summary>
        public List<DatePickerModel> DatePickerItemsIos
        {
            get => datePickerItems;
            set
            {
                // List<T> does not override Equals, so this is a reference check. Adding items to
                // the same list and assigning it back raises no notification; assign a new list so
                // the picker refreshes.
                if (object.Equals(datePickerItems, value))
                    return;

                datePickerItems = value;

                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Выбранная дата
        /// </summary>
        private DatePickerModel selectedDateIos;

        /// <summary>
        /// Выбранная дата
        /// </summary>
        public DatePickerModel SelectedDateIos
        {
            get => selectedDateIos;
            set
            {
                // DatePickerModel is compared with object.Equals, so whether two different
                // instances count as equal depends on that type's Equals.
                if (object.Equals(selectedDateIos, value))
                    return;

                selectedDateIos = value;

                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Текущие сведения об ЛТВ
        /// </summary>
        private TvGuideLiveData? liveData;

        /// <summary>
        /// Текущие сведения об ЛТВ
        /// </summary>
        public TvGuideLiveData? LiveData
        {
            get => liveData;
            set
            {
                // null equals null here, so clearing an already empty value raises nothing.
                if (object.Equals(liveData, value))
                    return;

                liveData = value;

                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Прайм тайм
        /// </summary>
        public bool IsPrimeTimeSelected => SelectedPrimeTimeIndex > -1;

        /// <summary>
        /// Индекс выбранного прайм тайма
        /// </summary>
        private int selectedPrimeTimeIndex;

        /// <summary>
        /// Индекс выбранного прайм тайма
        /// </summary>
        public int SelectedPrimeTimeIndex
        {
            get => selectedPrimeTimeIndex;
            set
            {
                if (selectedPrimeTimeIndex == value)
                    return;

                selectedPrimeTimeIndex = value;
                // The dependent flag is raised before the index itself. Both notifications follow
                // the single field write, so either handler sees the new index.
                OnPropertyChanged(nameof(IsPrimeTimeSelected));
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Список прайм таймов
        /// </summary>
        private IList<string>? primeTimesNames;

        /// <summary>
        /// Список прайм таймов
        /// </summary>
        public IList<string>? PrimeTimesNames
        {
            get => primeTimesNames;
            set
            {
                // This is a reference comparison for IList, so mutating the same list in place and
                // assigning it back is not reported.
                if (object.Equals(primeTimesNames, value))
                    return;

                primeTimesNames = value;

                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Модели прайм таймов
        /// </summary>
        private IList<PrimeTimeModel>? primeTimes;

        /// <summary>
        /// Модели прайм таймов
        /// </summary>
        public IList<PrimeTimeModel>? PrimeTimes
        {
            get => primeTimes;
            set
            {
                // This is also a reference comparison. The list is held alongside PrimeTimesNames,
                // and the code does not keep the two lists in step.
                if (object.Equals(primeTimes, value))
                    return;

                primeTimes = value;

                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Отображать секцию прайм таймов
        /// </summary>
        private bool isPrimeTimesSectionVisible;

        /// <summary>
        /// Отображать секцию прайм таймов
        /// </summary>
        public bool IsPrimeTimesSectionVisible
        {
            get => isPrimeTimesSectionVisible;
            set
            {
                if (isPrimeTimesSectionVisible == value)
                    return;

                isPrimeTimesSectionVisible = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Текущий день
        /// </summary>
        private string currentDay;

        /// <summary>
        /// Текущий день
        /// </summary>
        public string CurrentDay
        {
            get => currentDay;
            set
            {
                // The comparison is ordinal and case-sensitive. "Mon" and "mon" differ and notify,
                // and null to null does not.
                if (string.Equals(currentDay, value, StringComparison.Ordinal))
                    return;

                currentDay = value;

                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Признак того, что активна вкладка телегида
        /// </summary>
        public bool IsTvGuideTabActive => false;

        /// <summary>
        /// Индекс активной вкладки
        /// </summary>
        private int tabIndex;

        /// <summary>
        /// Индекс активной вкладки
        /// </summary>
        public int TabIndex
        {
            get => tabIndex;
            set
            {
                if (tabIndex == value)
                    return;

                tabIndex = value;

                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Признак того, что не сейчас в эфире соответствует вкладке
        /// </summary>
        public bool IsNowOnTvTabActive => true;

        /// <summary>
        /// Признак того, что данные телегида загружаются с сервера
        /// </summary>
        public bool IsTvGuideLoading => false;
    }
}
