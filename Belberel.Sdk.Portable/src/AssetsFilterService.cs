using System;
using System.Collections.Generic;
using System.Linq;
using Dordenor.Sdk.Portable.Extensions;
using Dordenor.Sdk.Portable.Sentry.Data;
using VellaTix.Sdk.Abstractions.DataModels;
using VellaTix.Sdk.Portable.Models;
using VellaTix.Sdk.Portable.Utils;

namespace Belberel.Sdk.Portable.Services.Implementations
{
    /// <summary>
    /// Selects EPG programmes for a day and a chosen hour from assets grouped by channel.
    /// FilterHourAssets flattens the lookup, applies a predicate from GetHourAssetsFilter, regroups
    /// by channel codename and sorts each channel's programmes by start. GetHourAssetsFilter picks
    /// one of four predicates: prime time now, other prime times, hour 0, and every other hour.
    /// </summary>
    public class AssetsFilterService : IAssetsFilterService
    {
        public IEnumerable<BaseProgramDataModel> FilterHourAssets(ILookup<string, BaseProgramDataModel> assetsByChannels, DateTimeOffset day, HourMinuteModel selectedHour)
        {
            // A null or empty lookup yields an empty sequence, and the filter is never built.
            if (assetsByChannels == null || !assetsByChannels.Any())
            {
                return Enumerable.Empty<BaseProgramDataModel>();
            }

            var filter = GetHourAssetsFilter(day, selectedHour);

            var query = assetsByChannels
                .SelectMany(a => a)
                .Where(filter)
                .GroupBy(a => a.ChannelCodename)
                .SelectMany(a => a.OrderBy(asset => asset.Start));

            // Materialised here, so the predicate runs once per asset and the caller gets a stable
            // list. Channels appear in the order GroupBy first meets them.
            return query.ToList();
        }

        private Func<BaseProgramDataModel, bool> GetHourAssetsFilter(DateTimeOffset day, HourMinuteModel selectedHour)
        {
            Func<BaseProgramDataModel, bool> predicate = null;

            if (selectedHour.IsPrimeTime && selectedHour == HourMinuteModel.PrimeTimeNow)
            {
                // Prime time now ignores the day and keeps whatever EpgUtil.CheckIfAssetIsCurrent
                // reports as airing at present.
                predicate = a => EpgUtil.CheckIfAssetIsCurrent(a.Start, a.Stop);
            }
            else if (selectedHour.IsPrimeTime)
            {
                predicate = a =>
                {
                    // Start must fall after midnight at the start of the day and match the
                    // selected hour and minute exactly. With 20:15 selected, a programme starting
                    // at 20:15 passes and one starting at 20:10 does not. Nothing limits the start
                    // from above, so a 20:15 start on a later day also passes.
                    if (a.Start <= day.Date)
                    {
                        return false;
                    }

                    if (a.Start.Hour != selectedHour.Hour)
                    {
                        return false;
                    }

                    if (a.Start.Minute != selectedHour.Minute)
                    {
                        return false;
                    }

                    return true;
                };
            }
            else if (selectedHour.Hour == 0)
            {
                predicate = a =>
                {
                    // The lower bound is 01:00 on the day before. For a day of the 12th,
                    // programmes starting before 01:00 on the 11th are dropped.
                    if (a.Start < day.Date.AddDays(-1).AddHours(1))
                    {
                        return false;
                    }

                    if (a.Stop.Hour < selectedHour.Hour)
                    {
                        return false;
                    }

                    return true;
                };
            }
            else
            {
                // The hour and minute of stop are compared together as a time. With 20:30 selected, a
                // programme ending 21:10 is kept.
                predicate = a =>
                {
                    // As in the prime-time case, programmes starting at or before midnight at the
                    // start of the day are excluded.
                    if (a.Start <= day.Date)
                    {
                        return false;
                    }

                    if (a.Stop.Hour < selectedHour.Hour)
                    {
                        return false;
                    }

                    // An equal minute passes. With 20:30 selected, a stop at 20:30 is kept and a
                    // stop at 20:29 is dropped.
                    if (a.Stop.Hour == selectedHour.Hour && a.Stop.Minute < selectedHour.Minute)
                    {
                        return false;
                    }

                    return true;
                };
            }

            return predicate;
        }
    }
}
