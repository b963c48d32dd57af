/*
 * Backs a channel list screen. A caller passes channels in through SetParameter. Each time the
 * page appears, the controller sorts the channels by name, groups them under their short name and
 * puts the groups on the model. Choosing a row logs an analytics event and hands the row to the
 * channel filter for navigation, while the other two commands close the page or a modal.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;
using Dordenor.Sdk.Abstractions.Data;
using Dordenor.Sdk.Abstractions.Services;
using Dordenor.Sdk.Portable.Infrastructure;
using Dordenor.Sdk.XF.Controllers;
using Belberel.Sdk.Abstractions.Models;
using Belberel.Sdk.XF.Models;
using VellaTix.Sdk.XF.Models;
using VellaTix.Sdk.XF.Services;
using Dordenor.Sdk.XF.Services;
using Xamarin.Forms;

namespace CalleLin.XF.Controllers
{
    public class ChannelsListController : BaseController<ChannelsListFilterModel>, IAppearing, INavigationParameter
    {
        protected readonly IAnaliticsService analyticsService;
        protected readonly IChannelsListFilter channelsListFilter;
        protected readonly INavigationService navigationService;
        /// <summary>
        /// Set only by SetParameter. It stays null if the parameter is not an IList of channel
        /// data, and then the list is left as it is when the page appears.
        /// </summary>
        protected IList<IBaseChannelData> inputChannels;

        #region Commands

        private ICommand _closePageCommand;
        private ICommand _closeModalCommand;
        private ICommand _goToViewCommand;

        public ICommand ClosePageCommand
        {
            get { return _closePageCommand; }
            private set
            {
                // A change notification is raised only when a different command instance is
                // assigned, so setting the same command again stays silent.
                if (Equals(_closePageCommand, value)) return;
                _closePageCommand = value;
                OnPropertyChanged(nameof(ClosePageCommand));
            }
        }

        public ICommand CloseModalCommand
        {
            get { return _closeModalCommand; }
            private set
            {
                if (Equals(_closeModalCommand, value)) return;
                _closeModalCommand = value;
                OnPropertyChanged(nameof(CloseModalCommand));
            }
        }

        public ICommand GoToViewCommand
        {
            get { return _goToViewCommand; }
            private set
            {
                if (Equals(_goToViewCommand, value)) return;
                _goToViewCommand = value;
                OnPropertyChanged(nameof(GoToViewCommand));
            }
        }

        #endregion

        public ChannelsListController(IAnaliticsService analyticsService, IChannelsListFilter channelsListFilter
            , INavigationService navigationService)
        {
            this.analyticsService = analyticsService;
            this.channelsListFilter = channelsListFilter;
            this.navigationService = navigationService;
            // FillChannelsList finishes this load on both of its paths, so the load stays open
            // until the page first appears.
            StartDataLoad(true);
            SetCommands();
        }

        protected override void SetCommands()
        {
            base.SetCommands();

            ClosePageCommand = new Command(async () =>
            {
                await navigationService.GoBackAsync();
            });

            CloseModalCommand = new Command(async () =>
            {
                await navigationService.NavigationModals.CloseModalAsync();
            });

            GoToViewCommand = new Command<FilterChannelItemModel>(async row =>
            {
                // A null row is ignored, so neither the analytics event nor the navigation
                // happens.
                if (row != null)
                {
                    // The event is sent before navigation is awaited, so it is logged even if
                    // navigation fails. For example, the codename news gives the label
                    // Channel|news.
                    analyticsService.SendEvent("Navigation", "Click", "Channel|" + row.ChannelCodename);
                    await GoToViewActionAsync(row);
                }
            });
        }

        private async System.Threading.Tasks.Task GoToViewActionAsync(FilterChannelItemModel filterChannelItemModel)
        {
            await channelsListFilter.GoToChannelViewActionAsync(filterChannelItemModel);
        }

        public void SetParameter(object parameter)
        {
            inputChannels = parameter as IList<IBaseChannelData>;
        }

        public void OnAppearing()
        {
            FillChannelsList();
        }

        private void FillChannelsList()
        {
            // There is no list, or the parameter had the wrong type, so the load ends without
            // touching the model and any earlier grouping stays.
            if (inputChannels == null)
            {
                FinishDataLoad();
                return;
            }
            // OrderBy replaces the filter's order with Name order; it is stable, so ties keep the
            // filter's order. GroupBy keeps groups in order of each short name's first appearance.
            // Example: Alpha(A), Beta(B), Bravo(A) gives A: Alpha, Bravo, then B: Beta.
            IEnumerable<Grouping<string, FilterChannelItemModel>> newChannelsListGroupedList = channelsListFilter
                .GetSortedChannelsList(inputChannels)
                .OrderBy(channel => channel.Name)
                .GroupBy(channel => channel.ShortName).Select(channelList =>
                    new Grouping<string, FilterChannelItemModel>(channelList.Key, channelList));

            // A new collection is assigned each time the page appears; the old one is not edited.
            Model.ChannelsListGrouped = new ThreadSafeObservableCollection<Grouping<string, FilterChannelItemModel>>(newChannelsListGroupedList);
            FinishDataLoad();
        }
    }
}
