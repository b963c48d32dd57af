/*
 * Keeps one guide record per KeyId in the live data realm and fills it for the views: first
 * channels, days, hours and prime time, then the programmes of one channel for a day or of all
 * channels for an hour window. Every change goes through WriteLiveData, which opens a realm, finds
 * or creates the record and applies the change in one write transaction. Network syncs run before
 * that transaction, and only the ids they return are resolved to AssetLiveData objects. The
 * by-hours load stores its window in fields, so IncrementalLoadTvGuideByHour only works after
 * UpdateTvGuideByHoursAsync.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Realms;
using VellaTix.Sdk.Abstractions.EmbeddedModels;
using VellaTix.Sdk.Abstractions.Infrastructure;
using VellaTix.Sdk.Abstractions.LiveData;
using VellaTix.Sdk.Portable.Models;
using VellaTix.Sdk.Portable.RealmDb;
using VellaTix.Sdk.Portable.Repositories.LiveData;

namespace VellaTix.Sdk.Portable.Repositories
{
    /// <summary>
    /// The TV guide state of one guide screen, kept as one <see cref="TvGuideLiveData"/> record
    /// (key <see cref="KeyId"/>) in the live data realm and filled through
    /// <see cref="ILiveDataRepository"/> (channels and programmes become AssetLiveData records).
    /// Written here from the view models that call it (no part held an implementation of
    /// <see cref="ITvGuideRepository"/>).
    /// </summary>
    public abstract class TvGuideRepository : ITvGuideRepository
    {
        /// <summary>
        /// Days before and after today that the guide offers.
        /// </summary>
        protected const int DaysBack = 7;
        protected const int DaysForward = 7;

        protected readonly ILiveDataDb liveDataDb;
        protected readonly ILiveDataRepository liveDataRepository;
        protected readonly IServerTime serverTime;

        /// <summary>
        /// The time window of the programmes loaded by hour (moved by incremental loading).
        /// </summary>
        private DateTimeOffset? hoursWindowTo;
        /// <summary>
        /// Midnight after the selected day; incremental loading stops once the window end reaches
        /// it.
        /// </summary>
        private DateTimeOffset? hoursDayEnd;
        /// <summary>
        /// Set by each by-hours load and reused by later incremental loads, so they make the same
        /// one-programme-per-channel choice.
        /// </summary>
        private bool isSingleProgramForChannel;

        protected readonly IEpgDtoRepository epgDtoRepository;
        protected readonly ILiveDataFactory liveDataFactory;

        protected TvGuideRepository(ILiveDataDb liveDataDb, ILiveDataRepository liveDataRepository, IServerTime serverTime,
            IEpgDtoRepository epgDtoRepository, ILiveDataFactory liveDataFactory)
        {
            this.epgDtoRepository = epgDtoRepository;
            this.liveDataFactory = liveDataFactory;
            this.liveDataDb = liveDataDb;
            this.liveDataRepository = liveDataRepository;
            this.serverTime = serverTime;
        }

        /// <summary>
        /// Primary key of this guide's <see cref="TvGuideLiveData"/> record.
        /// </summary>
        protected abstract string KeyId { get; }

        /// <summary>
        /// Creates and saves the record in its own write transaction when it is missing.
        /// WriteLiveData therefore calls it before opening its own write.
        /// </summary>
        public TvGuideLiveData GetPageLiveData(Realm realm)
        {
            var liveData = realm.Find<TvGuideLiveData>(KeyId);
            if (liveData != null)
            {
                return liveData;
            }

            realm.Write(() => liveData = realm.Add(new TvGuideLiveData { Id = KeyId }, true));
            return liveData;
        }

        public async Task FillAvailableChannelsAsync()
        {
            var channelIds = await liveDataRepository.SyncChannelsAsync(null).ConfigureAwait(false);

            WriteLiveData((realm, liveData) =>
            {
                var channels = FindAssets(realm, channelIds);
                liveData.AvailableChannels.Clear();
                foreach (var channel in channels)
                {
                    liveData.AvailableChannels.Add(channel);
                }

                // A selection that is no longer among the synced channels, or no selection, falls
                // back to the first channel; with no channels it becomes null.
                if (liveData.SelectedChannel == null || !channels.Contains(liveData.SelectedChannel))
                {
                    liveData.SelectedChannel = channels.FirstOrDefault();
                }
            });
        }

        /// <summary>
        /// The days the server has guide data for (EpgTile/GetAvailableDays), the selected day kept
        /// when it is one of them; when the server cannot be asked, a week each side of today.
        /// </summary>
        public async Task FillAvailableDaysAsync()
        {
            // A non-null server list is handed to the factory, which writes the day list; the
            // fallback below runs only on null.
            var availableDays = await epgDtoRepository.GetAvailableDaysAsync().ConfigureAwait(false);
            if (availableDays != null)
            {
                liveDataFactory.CreateAvailableDaysLiveData(availableDays);
                return;
            }

            // With today as day 0 the fallback list runs from day -7 to day +7, 15 entries, with
            // IsToday only on day 0.
            var today = serverTime.Now.LocalDateTime.Date;

            WriteLiveData((realm, liveData) =>
            {
                liveData.FirstAvailableDate = today.AddDays(-DaysBack);
                liveData.LastAvailableDate = today.AddDays(DaysForward);

                // The list object is created once and reused; its items are rebuilt on every call.
                if (liveData.AvailableDays == null)
                {
                    liveData.AvailableDays = realm.Add(new AvailableDaysListLiveData());
                }

                // With no stored day, or one outside the window, the selection is today, so
                // selectedDay always ends up one of the new items.
                var selected = liveData.SelectedDay?.DateTime.Date ?? today;
                if (selected < today.AddDays(-DaysBack) || selected > today.AddDays(DaysForward))
                {
                    selected = today;
                }

                liveData.AvailableDays.Items.Clear();
                AvailableDayLiveData selectedDay = null;
                for (var day = today.AddDays(-DaysBack); day <= today.AddDays(DaysForward); day = day.AddDays(1))
                {
                    var item = new AvailableDayLiveData { DateTime = day, IsToday = day == today };
                    liveData.AvailableDays.Items.Add(item);
                    if (day == selected)
                    {
                        selectedDay = item;
                    }
                }

                liveData.SelectedDay = selectedDay;
            });
        }

        public void FillHours()
        {
            var now = serverTime.Now.LocalDateTime;

            WriteLiveData((realm, liveData) =>
            {
                // Exactly 24 entries means the hours were filled before, so the stored index is
                // kept; otherwise the current hour is selected. Example: first call at 14:35 makes
                // hour 14 both current and selected.
                var selectedIndex = liveData.AvailableHours.Count == 24 ? liveData.SelectedHourIndex : now.Hour;
                liveData.AvailableHours.Clear();
                for (var hour = 0; hour < 24; hour++)
                {
                    liveData.AvailableHours.Add(new TvGuideHourEmbedded
                    {
                        HourMinuteModel = new HourMinuteModel(hour, 0),
                        StringHour = $"{hour:00}:00",
                        IsCurrentTime = hour == now.Hour,
                        IsSelected = hour == selectedIndex,
                    });
                }

                liveData.SelectedHourIndex = selectedIndex;
            });
        }

        public void FillPrimeTime()
        {
            // -1 = no prime time chosen yet (TvGuideLiveData's default); a chosen index is kept.
            WriteLiveData((realm, liveData) =>
            {
                if (liveData.SelectedPrimeTimeIndex < -1)
                {
                    liveData.SelectedPrimeTimeIndex = -1;
                }
            });
        }

        public void UpdateSelectedChannel(string channelCodename)
        {
            WriteLiveData((realm, liveData) =>
            {
                // Falls back to the current selection when no channel has that codename, and to
                // the first channel when nothing is selected; with an empty list it stays null.
                var channel = liveData.AvailableChannels.FirstOrDefault(x => GetChannelCodename(x) == channelCodename)
                              ?? liveData.SelectedChannel
                              ?? liveData.AvailableChannels.FirstOrDefault();
                liveData.SelectedChannel = channel;
            });
        }

        public async Task UpdateTvGuideByChannelsAsync(string newChannelCodename = null, DateTime? day = null)
        {
            string channelCodename;
            DateTime selectedDay;
            // The inputs are read in a realm disposed before the await, because a realm belongs to
            // the thread that opened it and ConfigureAwait(false) may resume on another.
            using (var realm = liveDataDb.GetRealm())
            {
                var liveData = GetPageLiveData(realm);
                channelCodename = newChannelCodename ?? GetChannelCodename(liveData.SelectedChannel);
                // Day precedence: the argument, then the stored selected day, then the server's
                // current local time; only the date is kept.
                selectedDay = (day ?? liveData.SelectedDay?.DateTime ?? serverTime.Now.LocalDateTime).Date;
            }

            // With no channel argument and no selected channel with a codename, nothing is loaded
            // and the record is unchanged.
            if (string.IsNullOrEmpty(channelCodename))
            {
                Logger.WriteLine("TV guide by channels: no channel to load");
                return;
            }

            var from = new DateTimeOffset(selectedDay);
            var ids = await liveDataRepository
                .SyncProgramsByChannelsAsync(from, from.AddDays(1), new List<string> { channelCodename })
                .ConfigureAwait(false);

            WriteLiveData((realm, liveData) =>
            {
                SelectDay(realm, liveData, selectedDay);

                // The loaded channel becomes the selection only when it is in the available list;
                // an unknown codename still fills the programmes.
                var channel = liveData.AvailableChannels.FirstOrDefault(x => GetChannelCodename(x) == channelCodename);
                if (channel != null)
                {
                    liveData.SelectedChannel = channel;
                }

                // A null ids list becomes an empty programme list, which sets IsEmptyProgramList.
                SetProgramItems(liveData, FindAssets(realm, ids?.Select(x => x.Id)));
            });
        }

        public async Task UpdateTvGuideByHoursAsync(bool isTablet, DateTime? dateTime = null, HourMinuteModel hourMinuteModel = null, bool isSingleProgramForChannel = false)
        {
            DateTime selectedDay;
            int hour;
            int minute;
            IList<string> channels;
            using (var realm = liveDataDb.GetRealm())
            {
                var liveData = GetPageLiveData(realm);
                selectedDay = (dateTime ?? liveData.SelectedDay?.DateTime ?? serverTime.Now.LocalDateTime).Date;
                // Without an hour model the stored index is clamped into 0 to 23, so a stored -1
                // gives hour 0; the minute is then 0.
                hour = hourMinuteModel?.Hour ?? Math.Max(0, Math.Min(23, liveData.SelectedHourIndex));
                minute = hourMinuteModel?.Minute ?? 0;
                // Channels without a codename are skipped; an empty list makes SyncProgramsAsync
                // return no ids without a request.
                channels = liveData.AvailableChannels.Select(GetChannelCodename).Where(x => !string.IsNullOrEmpty(x)).ToList();
            }

            this.isSingleProgramForChannel = isSingleProgramForChannel;
            var from = new DateTimeOffset(selectedDay.AddHours(hour).AddMinutes(minute));
            // Example: hour 20 asks 20:00 to 22:00 on a tablet and 20:00 to 21:00 on a phone.
            var to = from.AddHours(isTablet ? 2 : 1);
            var ids = await SyncProgramsAsync(from, to, channels).ConfigureAwait(false);
            // Set only after the sync completes; a failed sync leaves the previous window in
            // place.
            hoursWindowTo = to;
            hoursDayEnd = new DateTimeOffset(selectedDay.AddDays(1));

            WriteLiveData((realm, liveData) =>
            {
                SelectDay(realm, liveData, selectedDay);

                liveData.SelectedHourIndex = hour;
                foreach (var availableHour in liveData.AvailableHours)
                {
                    // An hour entry matches by its model's hour or by its text; every other entry
                    // is unselected.
                    availableHour.IsSelected = availableHour.HourMinuteModel?.Hour == hour || availableHour.StringHour == $"{hour:00}:00";
                }

                SetProgramItems(liveData, FindAssets(realm, ids));
            });
        }

        /// <summary>
        /// Loads the programmes of the hours after the loaded window, up to the end of the selected
        /// day. As the caller (TvGuideByHoursViewModel) uses it: the argument is the tablet layout
        /// (two hours per step, else one) and true means the day is fully loaded (no more pages).
        /// (the interface's comment reads the argument as "load next items" and the result as
        /// "anything added"; the only caller passes Device.Idiom == Tablet and stops on true.)
        /// </summary>
        public async Task<bool> IncrementalLoadTvGuideByHour(bool isTablet)
        {
            // Nothing is loaded before a by-hours load has set the window, or once the window has
            // reached the end of the day; both cases report true.
            if (hoursWindowTo == null || hoursDayEnd == null || hoursWindowTo >= hoursDayEnd)
            {
                return true;
            }

            IList<string> channels;
            using (var realm = liveDataDb.GetRealm())
            {
                channels = GetPageLiveData(realm).AvailableChannels.Select(GetChannelCodename).Where(x => !string.IsNullOrEmpty(x)).ToList();
            }

            var from = hoursWindowTo.Value;
            var to = from.AddHours(isTablet ? 2 : 1);
            // The last step is cut at midnight. Example on a phone with the window at 22:00: the
            // next call loads 22:00 to 23:00 and returns false, the one after loads 23:00 to
            // midnight and returns true.
            if (to > hoursDayEnd.Value)
            {
                to = hoursDayEnd.Value;
            }

            var ids = await SyncProgramsAsync(from, to, channels).ConfigureAwait(false);
            hoursWindowTo = to;

            WriteLiveData((realm, liveData) =>
            {
                // Programmes already listed are skipped by id, so overlapping windows add no
                // duplicates; new ones are appended in start order after the existing items.
                var known = new HashSet<string>(liveData.ProgramItems.Select(x => x.Id));
                foreach (var program in FindAssets(realm, ids).Where(x => !known.Contains(x.Id)).OrderBy(x => x.Start))
                {
                    liveData.ProgramItems.Add(program);
                }

                liveData.IsEmptyProgramList = liveData.ProgramItems.Count == 0;
            });

            return to >= hoursDayEnd.Value;
        }

        public Task UpdateTvGuideByPrimeTimeAsync(HourMinuteModel hourMinuteModel, bool isTablet, bool isSingleProgramForChannel = false)
        {
            // Prime time is an hour load starting at the given hour and minute on the stored
            // selected day.
            return UpdateTvGuideByHoursAsync(isTablet, null, hourMinuteModel, isSingleProgramForChannel);
        }

        /// <summary>
        /// Selects the day of the available days list (a new entry when the day is not listed).
        /// </summary>
        private void SelectDay(Realm realm, TvGuideLiveData liveData, DateTime day)
        {
            // When the date already matches, the selected object is kept as it is.
            if (liveData.SelectedDay?.DateTime.Date == day)
            {
                return;
            }

            // A day not in the list is added to the realm as a standalone entry, not inserted into
            // the list; this runs inside WriteLiveData's transaction.
            liveData.SelectedDay = liveData.AvailableDays?.Items.FirstOrDefault(x => x.DateTime.Date == day)
                                   ?? realm.Add(new AvailableDayLiveData { DateTime = day, IsToday = day == serverTime.Now.LocalDateTime.Date });
        }

        protected static string GetChannelCodename(AssetLiveData channel)
        {
            // The ChannelLiveData codename wins over the asset's own; the result is null when both
            // are null.
            return channel?.ChannelLiveData?.Codename ?? channel?.Codename;
        }

        private async Task<IList<string>> SyncProgramsAsync(DateTimeOffset from, DateTimeOffset to, IList<string> channels)
        {
            if (channels == null || channels.Count == 0)
            {
                return new List<string>();
            }

            var args = await liveDataRepository
                .SyncProgramsByChannelsAsync(from, to, channels, isSingleProgramForChannel ? 1 : (int?)null)
                .ConfigureAwait(false);
            // A null sync result is treated as no programmes.
            return args?.Select(x => x.Id).ToList() ?? new List<string>();
        }

        private static List<AssetLiveData> FindAssets(Realm realm, IEnumerable<string> ids)
        {
            // Null or empty ids are dropped, and ids with no object in this realm are skipped.
            return (ids ?? Enumerable.Empty<string>())
                .Where(x => !string.IsNullOrEmpty(x))
                .Select(realm.Find<AssetLiveData>)
                .Where(x => x != null)
                .ToList();
        }

        private void SetProgramItems(TvGuideLiveData liveData, IList<AssetLiveData> programs)
        {
            // IsCurrent marks the programme on air (the pages scroll to it).
            var now = serverTime.Now;
            // The list is replaced, not merged. Items are sorted by Start, and IsCurrent is
            // recomputed with Stop exclusive, so a programme ending exactly now is not current.
            liveData.ProgramItems.Clear();
            foreach (var program in programs.OrderBy(x => x.Start))
            {
                program.IsCurrent = program.Start <= now && now < program.Stop;
                liveData.ProgramItems.Add(program);
            }

            liveData.IsEmptyProgramList = liveData.ProgramItems.Count == 0;
        }

        private void WriteLiveData(Action<Realm, TvGuideLiveData> change)
        {
            // Each call opens and disposes its own realm, so the live objects passed to change
            // must not be kept after it returns.
            using (var realm = liveDataDb.GetRealm())
            {
                var liveData = GetPageLiveData(realm);
                // The whole change runs in one write transaction, so list rebuilds and selections
                // commit together.
                realm.Write(() => change(realm, liveData));
            }
        }
    }
}
