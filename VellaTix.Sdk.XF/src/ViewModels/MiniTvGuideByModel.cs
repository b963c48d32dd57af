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
    /// Модель для мини tv guide сгруппированный по часам
    /// </summary>
    public class MiniTvGuideByModel : BaseModel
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
            get => isPlayClicked;
            set
            {
                if (isPlayClicked == value)
                    return;

                isPlayClicked = value;

                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Выбранная дата
        /// </summary>
        private DateTime selectedDateDroid;

        /// <summary>
        /// Выбранная дата
        /// </summary>
        public DateTime SelectedDateDroid
        {
            get => selectedDateDroid;
            set
            {
                // Equality compares ticks only, so values differing only by Kind raise no
                // notification.
                if (DateTime.Equals(selectedDateDroid, value))
                    return;

                selectedDateDroid = value;

                // Passing nameof explicitly gives the same name that the caller-member default
                // supplies in the other setters.
                OnPropertyChanged(nameof(SelectedDateDroid));
            }
        }

        /// <summary>
        /// Максимальный лимит календаря Android устройства
        /// </summary>
        public DateTime DroidMaximumDate
        {
            // The default is 12 Dec 2100. Nothing ties it to DroidMinimumDate or to the selected
            // date.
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
            // The default is 12 Dec 2000. It is not validated against the maximum.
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
                // This is a reference check on List<T>. Only assigning a new list instance
                // notifies the iOS picker.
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
                if (object.Equals(selectedDateIos, value))
                    return;

                selectedDateIos = value;

                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Текущие сведения об ЛТВ
        /// </summary>
        private TvGuideLiveData? byHoursLiveData;

        /// <summary>
        /// Текущие сведения об ЛТВ
        /// </summary>
        public TvGuideLiveData? ByHoursLiveData
        {
            get => byHoursLiveData;
            set
            {
                // This is the hourly grouping, kept separate from ByChannelsLiveData and LiveData,
                // so setting one never refreshes the others.
                if (object.Equals(byHoursLiveData, value))
                    return;

                byHoursLiveData = value;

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
                // The dependent name is raised first so that bindings on IsPrimeTimeSelected
                // update alongside the index. Removing this leaves them stale.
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
                // This is a reference equality check. Changing list contents in place is not
                // reported.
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
                // This is a reference equality check, independent of PrimeTimesNames. Nothing here
                // checks that the two lists match in count.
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
                // Ordinal comparison means a case-only change still notifies.
                if (string.Equals(currentDay, value, StringComparison.Ordinal))
                    return;

                currentDay = value;

                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Признак того, что активна вкладка телегида
        /// </summary>
        private bool isTvGuideTabActive;

        /// <summary>
        /// This is settable here, unlike the constant in TvGuideModel. It is not linked to
        /// IsNowOnTvTabActive, TabIndex or ActiveTab, so callers must keep those consistent.
        /// </summary>
        public bool IsTvGuideTabActive
        {
            get => isTvGuideTabActive;
            set
            {
                if (isTvGuideTabActive == value)
                {
                    return;
                }

                isTvGuideTabActive = value;

                OnPropertyChanged();
            }
        }
        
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
                // Setting the index does not update ActiveTab or the tab flags. Each tab property
                // notifies only for itself.
                if (tabIndex == value)
                    return;

                tabIndex = value;

                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Признак того, что не сейчас в эфире соответствует вкладке
        /// </summary>
        private bool isNowOnTvTabActive;

        /// <summary>
        /// Признак того, что не сейчас в эфире соответствует вкладке
        /// </summary>
        public bool IsNowOnTvTabActive
        {
            // This is independent of IsTvGuideTabActive. Both can be true or false at once unless
            // callers set them together.
            get => isNowOnTvTabActive;
            set
            {
                if (isNowOnTvTabActive == value)
                {
                    return;
                }

                isNowOnTvTabActive = value;

                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Признак того, что данные телегида загружаются с сервера
        /// </summary>
        public bool IsTvGuideLoading => false;

        /// <summary>
        /// Текущие сведения об ЛТВ
        /// </summary>
        private TvGuideLiveData? byChannelsLiveData;

        /// <summary>
        /// Текущие сведения об ЛТВ
        /// </summary>
        public TvGuideLiveData? ByChannelsLiveData
        {
            get => byChannelsLiveData;
            set
            {
                // This is the per-channel grouping. A null-to-null assignment is treated as no
                // change.
                if (object.Equals(byChannelsLiveData, value))
                    return;

                byChannelsLiveData = value;

                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Активная вкладка в телегиде
        /// </summary>
        private ActiveTab activeTab;

        /// <summary>
        /// Активная вкладка в телегиде
        /// </summary>
        public ActiveTab ActiveTab
        {
            get => activeTab;
            set
            {
                // This is an enum equality check, so assigning the current tab again raises
                // nothing.
                if (activeTab == value)
                    return;

                activeTab = value;

                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Телег гид сейчас в эфире
        /// </summary>
        private TvGuideLiveData? liveData;

        /// <summary>
        /// Телег гид сейчас в эфире
        /// </summary>
        public TvGuideLiveData? LiveData
        {
            get => liveData;
            set
            {
                // This is live-now data, stored separately from the two grouped schedules.
                if (object.Equals(liveData, value))
                    return;

                liveData = value;

                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Codename текущего канала телегида для показа телегида по часам
        /// </summary>
        private string currentChannelCodename;

        /// <summary>
        /// Codename текущего канала телегида для показа телегида по часам
        /// </summary>
        public string CurrentChannelCodename
        {
            get => currentChannelCodename;
            set
            {
                // Ordinal, case-sensitive match. Assigning the same codename again does not
                // notify, so the hourly view is not rebuilt for the same channel.
                if (string.Equals(currentChannelCodename, value, StringComparison.Ordinal))
                    return;

                currentChannelCodename = value;

                OnPropertyChanged();
            }
        }
    }
}
