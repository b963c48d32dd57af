/*
 * Contract behind the TV guide. It loads channels, available days, programme lists per channel or
 * per hour, watching statuses and selected-channel data asynchronously, and most of these loads
 * take a cancellation token. Synchronous helpers pick the current day, format the empty-list
 * message, check the selection and update tiles in place.
 */
using VellaTix.Sdk.Abstractions.Models;
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using VellaTix.Sdk.Portable.Models;

namespace VellaTix.Sdk.XF.Services
{
    public interface ITvGuideService
    {
        Task<IDictionary<string, ITileWatchingStatus>> GetAssetsStatusesAsync(IEnumerable<IBaseTileModel> assets);
        /// <summary>
        /// forceOrderByFavourites defaults to false, so callers that pass only forceChannelReload
        /// keep the default ordering.
        /// </summary>
        Task<IList<TvGuideChannelModel>> GetChannelsAsync(bool forceChannelReload, bool forceOrderByFavourites = false, CancellationToken cancellationToken = default);
        Task<IList<AvailableDayModel>> GetAvailableDaysAsync(int timeShiftHours = 0, CancellationToken cancellationToken = default);
        Task<IList<ITvGuideTileModel>> GetAssetsForChannelAsync(string channelCodename, DateTimeOffset day, string layoutKind, CancellationToken cancellationToken = default);
        Task<IList<ITvGuideTileModel>> GetAssetsForHourAsync(HourMinuteModel selectedHour, DateTimeOffset day, IEnumerable<string> channelsCodenames, string layoutKind, CancellationToken cancellationToken = default);
        /// <summary>
        /// Callers choose the concrete ISelectedChannelModel type they receive through the type
        /// parameter.
        /// </summary>
        Task<T> GetSelectedChannelDataAsync<T>(string channelCodename, CancellationToken cancellationToken = default) where T : ISelectedChannelModel;
        AvailableDayModel GetCurrentDay(IEnumerable<AvailableDayModel> days);
        string FormatEmptyListMessage(string activeDate);
        bool CheckIsTodaySelected(IEnumerable<AvailableDayModel> days);
        void UpdatePlayButtonIcons(IEnumerable<ITvGuideTileModel> assets);
        /// <summary>
        /// The statuses parameter has the same dictionary type that GetAssetsStatusesAsync returns,
        /// so that result can be passed here directly.
        /// </summary>
        void UpdateAssetsStatuses(IEnumerable<ITvGuideTileModel> assets, IDictionary<string, ITileWatchingStatus> statuses);
        bool CheckIsPlayVisible(IEnumerable<ITvGuideTileModel> assets, DateTime date);
        bool SelectChannelOnList(IEnumerable<TvGuideChannelModel> channels, string channelCodename);

    }
}
