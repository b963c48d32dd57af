/*
 * Builds the TV guide's models from the live-data store. The repository syncs channels or
 * programmes from the server and returns their ids. Those ids are looked up in a realm opened for
 * the call and mapped into channel models or tiles. A tile is built by copying matching properties
 * from the live data and then setting AssetType and progress from the current time; tiles without
 * live data get the same status step. Other methods change tiles and channel lists in place
 * (statuses, play buttons, selection) and pick the current day by the server clock.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using VellaTix.Sdk.Abstractions.Infrastructure;
using VellaTix.Sdk.Abstractions.LiveData;
using VellaTix.Sdk.Abstractions.Models;
using VellaTix.Sdk.Abstractions.Services;
using VellaTix.Sdk.Portable.Mapper;
using VellaTix.Sdk.Portable.Models;
using VellaTix.Sdk.Portable.RealmDb;
using VellaTix.Sdk.Portable.Repositories;
using VellaTix.Sdk.Portable.Repositories.LiveData;
using VellaTix.Sdk.Portable.Utils;
using VellaTix.Sdk.XF.Tiles.Models;

namespace VellaTix.Sdk.XF.Services.Implementations
{
    /// <summary>
    /// The TV guide of the channel pages (ChannelController, OneChannelPageController): channels, the
    /// guide's days and a channel's programmes of a day, read from the live data the repository fills
    /// from the server (ILiveDataRepository, EpgTile/GetAvailableDays) and handed on as the guide's
    /// models (TvGuideChannelModel, AvailableDayModel, TvGuideTileModel). Written from its callers
    /// and the interface's comments (no part held an implementation).
    /// </summary>
    public class TvGuideService : ITvGuideService
    {
        private readonly ILiveDataRepository liveDataRepository;
        private readonly ILiveDataDb liveDataDb;
        private readonly IEpgDtoRepository epgDtoRepository;
        private readonly IServerTime serverTime;
        private readonly IStringsService stringsService;
        private readonly IUserManager userManager;

        public TvGuideService(ILiveDataRepository liveDataRepository, ILiveDataDb liveDataDb, IEpgDtoRepository epgDtoRepository,
            IServerTime serverTime, IStringsService stringsService, IUserManager userManager)
        {
            this.liveDataRepository = liveDataRepository;
            this.liveDataDb = liveDataDb;
            this.epgDtoRepository = epgDtoRepository;
            this.serverTime = serverTime;
            this.stringsService = stringsService;
            this.userManager = userManager;
        }

        /// <summary>
        /// The state of each programme now: on air, past or to come and its progress from the clock,
        /// its recording and access flags as the live data holds them (the recording managers keep
        /// those up to date). Keyed by the programme's id.
        /// </summary>
        public Task<IDictionary<string, ITileWatchingStatus>> GetAssetsStatusesAsync(IEnumerable<IBaseTileModel> assets)
        {
            // Keys are the tile ids. A tile without an id is stored under the empty string, and a
            // later tile with the same id overwrites the earlier one.
            IDictionary<string, ITileWatchingStatus> statuses = new Dictionary<string, ITileWatchingStatus>();
            using (var realm = liveDataDb.GetRealm())
            {
                // Only guide tiles are considered, so other tile kinds and a null input give an
                // empty result.
                foreach (var asset in (assets ?? Enumerable.Empty<IBaseTileModel>()).OfType<ITvGuideTileModel>())
                {
                    var liveData = string.IsNullOrEmpty(asset.Id) ? null : realm.Find<AssetLiveData>(asset.Id);
                    // Without live data, the tile itself is refreshed and stored as its own
                    // status. UpdateAssetsStatuses recognises such an entry by reference and skips
                    // it.
                    statuses[asset.Id ?? string.Empty] = liveData != null ? ToTile(liveData, asset.MobileLayoutKind) : ToStatus(asset);
                }
            }

            // All work is synchronous, so the task is already completed when it is returned.
            return Task.FromResult(statuses);
        }

        public async Task<IList<TvGuideChannelModel>> GetChannelsAsync(bool forceChannelReload, bool forceOrderByFavourites = false, CancellationToken cancellationToken = default)
        {
            // The repository asks the server on each call, so a reload is always fresh.
            var ids = await liveDataRepository.SyncChannelsAsync(null, cancellationToken).ConfigureAwait(false);
            using var realm = liveDataDb.GetRealm();
            // Ids without a stored record are dropped, so the list keeps the repository's order
            // minus missing channels. The channel's own record is preferred for id, codename,
            // title and logo, with the asset's fields as fallback. An unknown publish state counts
            // as published.
            var channels = (ids ?? new List<string>())
                .Select(realm.Find<AssetLiveData>)
                .Where(c => c != null)
                .Select(c => new TvGuideChannelModel
                {
                    ChannelId = c.ChannelLiveData?.Id ?? c.OriginEntityId,
                    OriginEntityId = c.OriginEntityId,
                    ChannelCodename = c.ChannelLiveData?.Codename ?? c.Codename,
                    ChannelName = c.ChannelLiveData?.Title ?? c.Title,
                    ChannelIcon = c.ChannelLiveData?.LogoUrl,
                    IsChannelPublished = c.ChannelLiveData?.IsPublished ?? true,
                    IsAllowedInRegion = c.IsAllowedInRegion,
                    IsFavourite = c.IsFavorite,
                })
                .ToList();
            // OrderByDescending is stable, so favourites come first and each group keeps the
            // repository's order.
            return forceOrderByFavourites ? channels.OrderByDescending(c => c.IsFavourite).ToList() : channels;
        }

        /// <summary>
        /// One day from the first to the last day the server has a guide for; with a time shift, today
        /// is the day of the shifted clock (01:00 shifted by 3 hours is still yesterday).
        /// </summary>
        public async Task<IList<AvailableDayModel>> GetAvailableDaysAsync(int timeShiftHours = 0, CancellationToken cancellationToken = default)
        {
            var response = await epgDtoRepository.GetAvailableDaysAsync(cancellationToken).ConfigureAwait(false);
            var days = new List<AvailableDayModel>();
            // When the server gives no answer, the method returns an empty list rather than null.
            if (response == null)
            {
                return days;
            }

            // A shift of 0 uses the plain local date. A negative shift moves the day boundary the
            // other way: 23:00 with a shift of -2 already counts as the next day.
            var today = serverTime.Now.AddHours(-timeShiftHours).LocalDateTime.Date;
            // To is the range's exclusive end.
            for (var day = response.From.ToLocalTime().Date; day <= response.To.ToLocalTime().AddTicks(-1).Date; day = day.AddDays(1))
            {
                // Both ends are converted to local time before their dates are taken. With From at
                // midnight of day D and To at midnight of D+3, the loop yields D, D+1 and D+2, and
                // the day equal to today is flagged.
                days.Add(new AvailableDayModel { Date = day, IsToday = day == today });
            }

            return days;
        }

        /// <summary>
        /// The channel's programmes of the day (midnight to midnight), in their order, as tiles of the
        /// given layout.
        /// </summary>
        public async Task<IList<ITvGuideTileModel>> GetAssetsForChannelAsync(string channelCodename, DateTimeOffset day, string layoutKind, CancellationToken cancellationToken = default)
        {
            // The window starts at midnight of the given day in that day's own offset, not the
            // device's, and ends at the next midnight. That syncs one day of programmes for one
            // channel.
            var from = new DateTimeOffset(day.Date, day.Offset);
            var programs = await liveDataRepository
                .SyncProgramsByChannelsAsync(from, from.AddDays(1), new List<string> { channelCodename }, null, cancellationToken)
                .ConfigureAwait(false);
            return FindTiles(programs?.Select(p => p.Id), layoutKind);
        }

        public async Task<IList<ITvGuideTileModel>> GetAssetsForHourAsync(HourMinuteModel selectedHour, DateTimeOffset day, IEnumerable<string> channelsCodenames, string layoutKind, CancellationToken cancellationToken = default)
        {
            // A null selectedHour starts at midnight. Hour 14 with minute 30 gives a window from
            // 14:30 to 15:30 of that day for all listed channels.
            var from = new DateTimeOffset(day.Date, day.Offset).AddHours(selectedHour?.Hour ?? 0).AddMinutes(selectedHour?.Minute ?? 0);
            var programs = await liveDataRepository
                .SyncProgramsByChannelsAsync(from, from.AddHours(1), channelsCodenames?.ToList() ?? new List<string>(), null, cancellationToken)
                .ConfigureAwait(false);
            // Programmes of all channels come back in one list, ordered only by start time and not
            // grouped by channel.
            return FindTiles(programs?.Select(p => p.Id), layoutKind);
        }

        public async Task<T> GetSelectedChannelDataAsync<T>(string channelCodename, CancellationToken cancellationToken = default) where T : ISelectedChannelModel
        {
            // The channel list is synced anew on every call, and the codename must match exactly.
            var channel = (await GetChannelsAsync(false, false, cancellationToken).ConfigureAwait(false))
                .FirstOrDefault(c => c.ChannelCodename == channelCodename);
            if (channel == null)
            {
                // An unknown codename returns default, which is null when T is a class.
                return default;
            }

            // T needs a public parameterless constructor, or Activator throws. OriginEntityId and
            // IsAllowedInRegion are not copied to the result.
            var selected = Activator.CreateInstance<T>();
            selected.ChannelId = channel.ChannelId;
            selected.ChannelCodename = channel.ChannelCodename;
            selected.ChannelName = channel.ChannelName;
            selected.ChannelIcon = channel.ChannelIcon;
            selected.IsChannelPublished = channel.IsChannelPublished;
            selected.IsFavourite = channel.IsFavourite;
            return selected;
        }

        /// <summary>
        /// Returns today's entry if the list has one, otherwise the first day. A null or empty list
        /// gives null.
        /// </summary>
        public AvailableDayModel GetCurrentDay(IEnumerable<AvailableDayModel> days) =>
            days?.FirstOrDefault(d => d.IsToday) ?? days?.FirstOrDefault();

        public string FormatEmptyListMessage(string activeDate) => stringsService.Format("sdk.noContents", new { date = activeDate });

        /// <summary>
        /// True only when the day marked current is also today. With no current day, the result is
        /// false.
        /// </summary>
        public bool CheckIsTodaySelected(IEnumerable<AvailableDayModel> days) => days?.FirstOrDefault(d => d.IsCurrent)?.IsToday == true;

        public void UpdatePlayButtonIcons(IEnumerable<ITvGuideTileModel> assets)
        {
            foreach (var asset in assets ?? Enumerable.Empty<ITvGuideTileModel>())
            {
                // The icon depends on the login state at the time of the call, so a later login or
                // logout is not reflected until this runs again.
                asset.PlayButtonType = EpgUtil.CalculatePlayButtonType(asset, userManager.IsLoggedIn);
            }
        }

        public void UpdateAssetsStatuses(IEnumerable<ITvGuideTileModel> assets, IDictionary<string, ITileWatchingStatus> statuses)
        {
            foreach (var asset in assets ?? Enumerable.Empty<ITvGuideTileModel>())
            {
                // Tiles without an id or without an entry are left alone. A status that is the
                // tile itself is also skipped, since copying it would change nothing.
                if (statuses == null || asset.Id == null || !statuses.TryGetValue(asset.Id, out var status) || ReferenceEquals(status, asset))
                {
                    continue;
                }

                asset.AssetType = status.AssetType;
                asset.ProgressSeconds = status.ProgressSeconds;
                asset.WatchingProgress = status.WatchingProgress;
                asset.IsRecorded = status.IsRecorded;
                asset.IsScheduled = status.IsScheduled;
                asset.CanRecord = status.CanRecord;
                asset.RecordingType = status.RecordingType;
                asset.IsCatchupEnabled = status.IsCatchupEnabled;
                asset.IsNPvrEnabled = status.IsNPvrEnabled;
                asset.IsAllowedInPackage = status.IsAllowedInPackage;
                asset.IsAllowedInRegion = status.IsAllowedInRegion;
                asset.IsBlackouted = status.IsBlackouted;
                asset.IsFreeAccess = status.IsFreeAccess;
            }
        }

        /// <summary>
        /// Play is offered on today's schedule when one of its programmes is on air.
        /// </summary>
        public bool CheckIsPlayVisible(IEnumerable<ITvGuideTileModel> assets, DateTime date) =>
            date.Date == serverTime.Now.LocalDateTime.Date
            && (assets ?? Enumerable.Empty<ITvGuideTileModel>()).Any(a => EpgUtil.CheckIfAssetIsCurrent(a.Start, a.Stop));

        public bool SelectChannelOnList(IEnumerable<TvGuideChannelModel> channels, string channelCodename)
        {
            var found = false;
            foreach (var channel in channels ?? Enumerable.Empty<TvGuideChannelModel>())
            {
                // Every channel is written, so an earlier selection is cleared. If several
                // channels share the codename, all of them end up selected.
                channel.IsSelected = channel.ChannelCodename == channelCodename;
                found |= channel.IsSelected;
            }

            return found;
        }

        private IList<ITvGuideTileModel> FindTiles(IEnumerable<string> ids, string layoutKind)
        {
            using var realm = liveDataDb.GetRealm();
            // ToList runs inside the using block because the records must be read before the realm
            // is disposed. Empty ids and ids without a record are skipped, and the rest are
            // ordered by start time.
            return (ids ?? Enumerable.Empty<string>())
                .Where(id => !string.IsNullOrEmpty(id))
                .Select(realm.Find<AssetLiveData>)
                .Where(a => a != null)
                .OrderBy(a => a.Start)
                .Select(a => (ITvGuideTileModel)ToTile(a, layoutKind))
                .ToList();
        }

        /// <summary>
        /// The programme's tile: what the live data holds under the same name and type, its channel,
        /// and its state now.
        /// </summary>
        private TvGuideTileModel ToTile(AssetLiveData asset, string layoutKind)
        {
            var tile = new TvGuideTileModel();
            // Collects the tile's public setters, one per name. GroupBy keeps the first property
            // when a name appears more than once, which ToDictionary alone would reject.
            var properties = PropertyProvider.GetAllProperties(typeof(TvGuideTileModel))
                .Where(p => p.CanWrite && p.SetMethod?.IsPublic == true)
                .GroupBy(p => p.Name)
                .ToDictionary(g => g.Key, g => g.First());
            // Every readable, non-indexed property of the live data is copied when a tile property
            // has the same name and type. A mismatch, such as SeasonNumber, which the tile holds
            // as a string, is left to the explicit lines below.
            foreach (var source in PropertyProvider.GetAllProperties(typeof(AssetLiveData)).Where(p => p.CanRead && p.GetIndexParameters().Length == 0))
            {
                if (properties.TryGetValue(source.Name, out var target) && target.PropertyType == source.PropertyType)
                {
                    target.SetValue(tile, source.GetValue(asset));
                }
            }

            // These fields differ in name or type from the live data, so they are set by hand
            // after the copy and take precedence over any copied value.
            tile.MobileLayoutKind = layoutKind;
            tile.Subtitle = asset.SubTitle;
            tile.IsNPvrEnabled = asset.IsNpvrEnabled;
            tile.IsLPvrEnabled = asset.IsLocalPvrEnabled;
            // The cover falls back to the asset image when there is no cover tile image.
            tile.CoverUrl = asset.CoverTileImageUrl ?? asset.AssetImageUrl;
            // A programme without channel data gets ChannelId 0 and null channel fields.
            tile.ChannelId = asset.ChannelLiveData?.Id ?? 0;
            tile.ChannelCodename = asset.ChannelLiveData?.Codename;
            tile.ChannelName = asset.ChannelLiveData?.Title;
            tile.ChannelIcon = asset.ChannelLiveData?.LogoUrl;
            tile.SeasonNumber = asset.SeasonNumber?.ToString();
            tile.EpisodeNumber = asset.EpisodeNumber?.ToString();
            // ToStatus returns the same object it is given, so the cast back cannot fail.
            return (TvGuideTileModel)ToStatus(tile);
        }

        private ITvGuideTileModel ToStatus(ITvGuideTileModel tile)
        {
            // Changes the tile in place from its start and stop times against the current time,
            // and returns the same instance so callers can store or cast it directly.
            tile.AssetType = EpgUtil.GetAssetType(tile.Start, tile.Stop);
            tile.ProgressSeconds = EpgUtil.GetProgressValue(tile.Start, tile.Stop);
            return tile;
        }
    }
}
