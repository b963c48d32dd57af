using System;
using Xamarin.Forms;
using Xamarin.Forms.PlatformConfiguration;
using VellaTix.Sdk.XF.Controllers;
using VellaTix.Sdk.Abstractions;
using VellaTix.Sdk.XF.Resources;
using VellaTix.Sdk.XF.Models;
using VellaTix.Sdk.XF.DordenorGridViewControl;
using VellaTix.Sdk.XF.Controls;

namespace VellaTix.Sdk.XF.Pages
{
    /// <summary>
    /// Страница ТВ-гида
    /// </summary>
    [Xamarin.Forms.Xaml.XamlFilePath("Pages\\TvGuidePage.xaml")]
    public partial class TvGuidePage : BaseTemplatedPage, IScrollContentToTop
    {
        int lastFirstElementVisibleIndex = 0;

        #region Константы

        /// <summary>
        /// Имя ресурсной строки кнопки для отображения списка каналов
        /// </summary>
        private const string ChannelsListButtonTextResourceName = "TvGuide.ChannelsList";

        #endregion

        #region Элементы GUI

        /// <summary>
        /// Положение прайм-тайма в модели
        /// </summary>
        private int? _loadedPrimeTime;
        /// <summary>
        /// Елемент для выбора прайм-тайма
        /// </summary>
        private LabelSelector primeTimeSelector;

        #endregion

        /// <summary>
        /// Создает контроллер
        /// </summary>
        protected override BaseController CreateController() => new TvGuideController(false);

        /// <summary>
        /// Доступ к контроллеру
        /// </summary>
        private TvGuideController TvGuideController => Controller as TvGuideController;

        /// <summary>
        /// Конструктор
        /// </summary>
        public TvGuidePage()
        {
            InitializeComponent();

            // CommandParameter true is passed to ShowChannelSelect on each tap of the channel
            // grid.
            this.ChannelSelectGrid.GestureRecognizers.Add(
                new TapGestureRecognizer() { Command = new Command(ShowChannelSelect), CommandParameter = true });

            this.PrimeTimeSegmented.SelectedIndexChanged = new Command(ChoosePrimeTime);

            this.ProgramList.CellDefaultFactory.SelectedCommand = new Command(ChangeProgramSelection);

            // AfterBind is a Command, so the handlers are wrapped in lambdas that supply this page
            // as sender and empty args.
            this.NativeGridViewHoursList.AfterBind = new Command(() => NativeGridViewHoursList_AfterBind(this, EventArgs.Empty));

            this.ProgramList.AfterBind = new Command(() => ProgramList_AfterBind(this, EventArgs.Empty));

            this.NativeGridViewHoursList.AfterFilterViewSelected = new Command(() => NativeGridViewHoursList_AfterFilterViewSelected(this, EventArgs.Empty));
        }

        #region Обработчики событий элементов GUI

        /// <summary>
        /// Срабатывает после выбора универсального набора представлений-фильтров
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="args"></param>
        private void NativeGridViewHoursList_AfterFilterViewSelected(object sender, EventArgs args)
        {
            // SelectedIndex of -1 means no hour is selected, so no timeline event is raised for
            // that case.
            if (NativeGridViewHoursList.SelectedIndex != -1)
            {
                // The selected index is taken as an hour offset from midnight today, e.g. index 14
                // gives 14:00 of the current date.
                lastTimelineEvent = new ShowMeHourEvent(DateTime.Now.Date.AddHours(NativeGridViewHoursList.SelectedIndex));
                lastTimelineEvent.Show();
            }
        }

        /// <summary>
        /// Обработчик события появления вью для ячейки списка каналов
        /// </summary>
        /// <param name="index">Индекс ячейки</param>
        void OnCellAppearing(int index)
        {
            // Each appearing cell index is forwarded so the next portion can be loaded as the list
            // scrolls.
            this.LoadNext(index);
        }

        /// <summary>
        /// Скрытие индикатора загрузки после привязки списка программ
        /// </summary>
        public void ProgramList_AfterBind(object sender, EventArgs args)
        {
            if (this.TvGuideController.IsLoadingIndicatorVisible)
            {
                // The indicator is hidden only when the first visible index has not dropped below the
                // stored value; the stored index is updated only on that branch.
                if (this.ProgramList.VisibleFirstElementVisibleIndex >= lastFirstElementVisibleIndex)
                {
                    this.TvGuideController.IsLoadingIndicatorVisible = false;
                    lastFirstElementVisibleIndex = this.ProgramList.VisibleFirstElementVisibleIndex;
                }
            }
        }

        /// <summary>
        /// Фильтрация элементов списка часов
        /// </summary>
        public void NativeGridViewHoursList_AfterBind(object sender, EventArgs args)
        {
            // An empty hours list is left unfiltered, so the programme filter is not touched until
            // hours have bound.
            if (this.NativeGridViewHoursList.BindableObjectsSource.Count == 0)
                return;

            this.ProgramsListUpdateFilter();
        }

        /// <summary>
        /// Обновление фильтра для выбранного времени
        /// </summary>
        public void NativeGridViewHoursListUpdateFilter()
        {
            // The filter key is the start hour of the selected prime time as a string, e.g. a
            // start of 20:30 gives "20"; minutes are dropped.
            this.NativeGridViewHoursList.Filter(
                Convert.ToString((this.TvGuideController.Model as TvGuideModel).PrimeTimesTimes[(this.TvGuideController.Model as TvGuideModel).SelectedPrimeTimeIndex].Start.Hours));
        }
        #endregion
    }
}
