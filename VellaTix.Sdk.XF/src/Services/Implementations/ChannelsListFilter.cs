/*
 * Builds the alphabetical channel list shown by a channel filter and handles a pick from it. A
 * pick either refreshes an already open TV guide by channels while the filter closes, or closes
 * the filter first and then opens the guide page for the chosen channel, loaded from the live-data
 * database.
 */
using VellaTix.Sdk.Abstractions.LiveData;
using VellaTix.Sdk.Abstractions.Models;
using VellaTix.Sdk.Portable.Repositories;
using VellaTix.Sdk.Portable.RealmDb;
using VellaTix.Sdk.XF.Extensions;
using VellaTix.Sdk.XF.Models;
using VellaTix.Sdk.XF.ViewModels;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace VellaTix.Sdk.XF.Services.Implementations
{
    public class ChannelsListFilter : IChannelsListFilter
    {
        protected readonly INavigationService navigationService;
        private readonly TvGuideByChannelsRepository tvGuideByChannelsRepository;
        private readonly ILiveDataDb liveDataDb;

        public ChannelsListFilter(INavigationService navigationService,
            TvGuideByChannelsRepository tvGuideByChannelsRepository, ILiveDataDb liveDataDb)
        {
            this.navigationService = navigationService;
            this.tvGuideByChannelsRepository = tvGuideByChannelsRepository;
            this.liveDataDb = liveDataDb;
        }

        public IList<FilterChannelItemModel> GetSortedChannelsList(IList<AssetLiveData> channels)
        {
            // Each channel becomes one item whose ShortName is its first title letter in upper
            // case, so "news" gives "N". A null or empty title gives an empty string, because the
            // null-conditional comparison is false. Items are ordered by title with the default
            // comparer, which puts null titles first.
            return channels.Select(channel =>
                new FilterChannelItemModel
                {
                    ShortName = channel.Title?.Length > 0 ? channel.Title[0].ToString().ToUpper() : string.Empty,
                    ChannelCodename = channel.Codename,
                    Name = channel.Title,
                    AssetLiveDataId = channel.Id,
                    ChannelIcon = channel.ChannelLiveData?.CroppedChannelIcon
                })
                .OrderBy(c => c.Name)
                .ToList();
        }

        public async Task GoToChannelViewActionAsync(FilterChannelItemModel filterChannelItemModel)
        {
            // A null pick changes nothing, with no navigation and no repository update.
            if (filterChannelItemModel is null)
            {
                return;
            }

            var tvGuideByChannelsViewModel = navigationService.GetController<TvGuideByChannelsViewModel>();
            // isIOSDevice holds only on an iOS tablet, and isAndroidPhone holds on any Android
            // device. Elsewhere neither close call runs below.
            var isIOSDevice = Device.RuntimePlatform == Device.iOS && Device.Idiom == TargetIdiom.Tablet;
            var isAndroidPhone = Device.RuntimePlatform == Device.Android;

            // A non-null controller means the guide is open, so it is updated in place rather than
            // opened again.
            if (tvGuideByChannelsViewModel != null)
            {
                // When the guide is already open, its data refresh and the closing of the filter
                // run together, and the method finishes when both have completed. The pick is kept
                // first: the guide reappearing under the closed filter reloads the kept channel.
                tvGuideByChannelsRepository.UpdateSelectedChannel(filterChannelItemModel.ChannelCodename);
                // Capacity two covers the refresh plus at most one close call.
                var tasks = new List<Task>(2);
                tasks.Add(tvGuideByChannelsRepository.UpdateTvGuideByChannelsAsync(filterChannelItemModel.ChannelCodename));
                if (isIOSDevice)
                {
                    tasks.Add(navigationService.GoBackAsync());
                }
                else if (isAndroidPhone)
                {
                    tasks.Add(navigationService.NavigationModals.CloseModalAsync());
                }
                await Task.WhenAll(tasks);
            }
            else
            {
                // Here the close is awaited first, so the guide page is pushed only after the
                // filter is gone.
                if (isIOSDevice)
                {
                    await navigationService.GoBackAsync();
                }
                else if (isAndroidPhone)
                {
                    await navigationService.NavigationModals.CloseModalAsync();
                }
                // The entry is found by the id kept on the item. The using declaration disposes
                // the pair when the method ends, after navigation completes.
                using var channelItemPair = liveDataDb.Find<AssetLiveData>(filterChannelItemModel.AssetLiveDataId);
                var channelLiveData = channelItemPair.Item;
                await navigationService.NavigationPages.NavigateToAsync("TvGuideByChannels", channelLiveData);
            }
        }
    }
}
