/*
 * Narrows a channel-keyed lookup of programme assets to those that fit a chosen day and hour, and
 * returns them grouped by channel. The constructor works out, once, the difference between the
 * server and local UTC offsets. FilterHourAssets moves the day by that difference, flattens the
 * lookup and applies the predicate from GetHourAssetsFilter. It then groups the result by channel
 * codename and orders each group by start time.
 */
using VellaTix.Sdk.Abstractions.Data;
using VellaTix.Sdk.Abstractions.DataModels;
using VellaTix.Sdk.Abstractions.Services;
using VellaTix.Sdk.Portable.Data;
using VellaTix.Sdk.Portable.Models;
using VellaTix.Sdk.Portable.Utils;
using System;
using System.Collections.Generic;
using System.Linq;

namespace VellaTix.Sdk.Portable.Services.Implementations
{
    public class AssetsFilterService : IAssetsFilterService
    {
        /// <summary>
        /// Server offset minus local offset, or zero when app data lacks either time; fixed for the
        /// lifetime of the instance.
        /// </summary>
        private readonly TimeSpan timeshiftHoursDiffrence;

        public AssetsFilterService(IAppDataContainer<CalleLinAppData> appDataContainer)
        {
            timeshiftHoursDiffrence = TimeSpan.Zero;
            if (appDataContainer.Data?.DateInfo?.ServerTime != null &&
                appDataContainer.Data?.DateInfo?.LocalTime != null)
            {
                // Example: server time at +02:00 and local time at +01:00 give +1 hour, so a
                // requested 20:00 is treated as 21:00.
                timeshiftHoursDiffrence = appDataContainer.Data.DateInfo.ServerTime.Value.Offset -
                    appDataContainer.Data.DateInfo.LocalTime.Value.Offset;
            }
        }

        public virtual IList<BaseProgramDataModel> FilterHourAssets(ILookup<string, BaseProgramDataModel> assetsByChannels,
            DateTimeOffset day,
            HourMinuteModel selectedHour)
        {
            // When shifted, the hour and minute come from the shifted day rather than from the
            // caller's selectedHour, and only IsPrimeTime is carried over.
            if (timeshiftHoursDiffrence != TimeSpan.Zero)
            {
                day = day.Add(timeshiftHoursDiffrence);
                selectedHour = new HourMinuteModel(day.Hour, day.Minute, selectedHour.IsPrimeTime);
            }

            // A null or empty lookup yields a new empty list, not null.
            if (assetsByChannels?.Any() != true)
                return new List<BaseProgramDataModel>();

            var filter = GetHourAssetsFilter(day, selectedHour);

            // Channel groups keep the order in which each codename first appears in the flattened
            // sequence, and assets within a channel are sorted by Start.
            return assetsByChannels.SelectMany(a => a)
                .Where(filter)
                .GroupBy(a => a.ChannelCodename)
                .SelectMany(a => a.OrderBy(asset => asset.Start))
                .ToList();
        }

        /// <summary>
        /// The predicate is chosen by precedence: prime time that is now, then prime time, then
        /// hour zero, then any other hour. Only the first two cases look at the selected minute or
        /// non-zero hour.
        /// </summary>
        protected virtual Func<BaseProgramDataModel, bool> GetHourAssetsFilter(DateTimeOffset day, HourMinuteModel selectedHour)
        {
            Func<BaseProgramDataModel, bool> filter = null;
            if (selectedHour.IsPrimeTime && selectedHour.IsNow)
            {
                filter = a => EpgUtil.CheckIfAssetIsCurrent(a.Start, a.Stop);
            }
            else if (selectedHour.IsPrimeTime)
            {
                // An asset matches only if its start is later than the start of the day and it
                // starts at exactly the selected hour and minute.
                filter = a => a.Start > day.Date && a.Start.Hour == selectedHour.Hour && a.Start.Minute == selectedHour.Minute;
            }
            else if (selectedHour.Hour == 0)
            {
                // The earliest start allowed is 01:00 on the previous day. Because
                // selectedHour.Hour is 0 in this branch, the stop-hour test lets every stop hour
                // through.
                filter = a => (a.Start >= day.Date.AddDays(-1).AddHours(1)) && a.Stop.Hour >= selectedHour.Hour;
            }
            else
            {
                // Any other hour keeps every asset that starts after the start of the day,
                // whatever its hour.
                filter = a => a.Start > day.Date;
            }
            return filter;
        }
    }
}
