/*
 * Shows a list of channels handed in by navigation, grouped into sections, and navigates to a
 * channel when a row is tapped. SetParameter must run before OnAppearing because it stores the
 * channels. OnAppearing asks the IChannelsListFilter to turn them into rows, sorts them by Name,
 * groups them by ShortName and publishes the groups to the model. The three commands go back,
 * close a modal, or record an analytics event and hand the tapped row to the filter's navigation.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using VellaTix.Sdk.Abstractions.LiveData;
using VellaTix.Sdk.Abstractions.Services;
using VellaTix.Sdk.Portable.Infrastructure;
using VellaTix.Sdk.XF.Models;
using VellaTix.Sdk.XF.Services;
using Xamarin.Forms;
using Dordenor.Sdk.Portable.Infrastructure;

namespace VellaTix.Sdk.XF.Controllers
{
    /// <summary>
    /// Controller for the channel filter list
    /// </summary>
    public class ChannelsListController : BaseController<ChannelsListFilterModel>, IAppearing, INavigationParameter
    {
        protected readonly IAnalyticsService analyticsService;
        protected readonly IChannelsListFilter channelsListFilter;
        protected readonly INavigationService navigationService;
        /// <summary>
        /// Set only by SetParameter; null when the parameter is missing or is not an
        /// IList&lt;AssetLiveData&gt;.
        /// </summary>
        protected IList<AssetLiveData> inputChannels;

        private ICommand closePageCommand;
        private ICommand closeModalCommand;
        private ICommand goToViewCommand;

        public ChannelsListController(
            IAnalyticsService analyticsService,
            IChannelsListFilter channelsListFilter,
            INavigationService navigationService)
        {
            this.analyticsService = analyticsService;
            this.channelsListFilter = channelsListFilter;
            this.navigationService = navigationService;

            // Loading starts at construction and is ended by FillChannelsList on both of its
            // paths.
            StartDataLoad(true);

            SetCommands();
        }

        /// <summary>
        /// The command for closing a page
        /// </summary>
        public ICommand ClosePageCommand
        {
            get => closePageCommand;
            private set
            {
                if (object.Equals(closePageCommand, value))
                    return;
                closePageCommand = value;
                OnPropertyChanged(nameof(ClosePageCommand));
            }
        }
        /// <summary>
        /// The command for closing a modal
        /// </summary>
        public ICommand CloseModalCommand
        {
            get => closeModalCommand;
            private set
            {
                if (object.Equals(closeModalCommand, value))
                    return;
                closeModalCommand = value;
                OnPropertyChanged(nameof(CloseModalCommand));
            }
        }
        /// <summary>
        /// The command for going to a View page
        /// </summary>
        public ICommand GoToViewCommand
        {
            get => goToViewCommand;
            private set
            {
                if (object.Equals(goToViewCommand, value))
                    return;
                goToViewCommand = value;
                OnPropertyChanged(nameof(GoToViewCommand));
            }
        }

        protected override void SetCommands()
        {
            base.SetCommands();

            ClosePageCommand = new Command(async () =>
            {
                await navigationService.GoBackAsync()
                    .ConfigureAwait(false);
            });

            CloseModalCommand = new Command(async () =>
            {
                await navigationService.NavigationModals.CloseModalAsync()
                    .ConfigureAwait(false);
            });

            // A null row does nothing and sends no analytics event; otherwise the event label is
            // "Channel|" followed by the row's ChannelCodename, e.g. "Channel|abc" for codename
            // abc.
            GoToViewCommand = new Command<FilterChannelItemModel>(async (row) =>
            {
                if (row == null)
                    return;
                analyticsService.SendEvent("Navigation", "Click", "Channel|" + row.ChannelCodename);
                await GoToViewActionAsync(row).ConfigureAwait(false);
            });
        }

        private async Task GoToViewActionAsync(FilterChannelItemModel filterChannelItemModel)
        {
            await channelsListFilter.GoToChannelViewActionAsync(filterChannelItemModel).ConfigureAwait(false);
        }

        public void SetParameter(object parameter)
        {
            // The as cast turns a parameter of any other type into null, which FillChannelsList
            // treats as no channels, leaving the grouped list unset.
            inputChannels = parameter as IList<AssetLiveData>;
        }

        /// <summary>
        /// Actions that must be done when view is appearing
        /// </summary>
        public void OnAppearing()
        {
            FillChannelsList();
        }

        private void FillChannelsList()
        {
            if (inputChannels == null)
            {
                FinishDataLoad();

                return;
            }

            // OrderBy is stable, so channels with equal Name keep the order GetSortedChannelsList
            // gave them. GroupBy keeps first-appearance order: Alpha (ShortName Y), Beta (X) and
            // Gamma (Y) give section Y [Alpha, Gamma] then X [Beta], not sections sorted by key.
            var sections = channelsListFilter
                .GetSortedChannelsList(inputChannels)
                .OrderBy(channel => channel.Name)
                .GroupBy(channel => channel.ShortName)
                .Select(channelList => new Grouping<string, FilterChannelItemModel>(channelList.Key, channelList));

            // The grouped collection is rebuilt on every appearance from the same stored
            // inputChannels.
            Model.ChannelsListGrouped = new Abstractions.Data.ThreadSafeObservableCollection<Grouping<string, FilterChannelItemModel>>(sections);

            FinishDataLoad();
        }
    }
}
