/*
 * Contract for choosing, from programs grouped under a string channel key, those matching a
 * selected hour of a given day, returned as a list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using VellaTix.Sdk.Abstractions.DataModels;
using VellaTix.Sdk.Portable.Models;

namespace VellaTix.Sdk.Portable.Services
{
    public interface IAssetsFilterService
    {
        IList<BaseProgramDataModel> FilterHourAssets(ILookup<string, BaseProgramDataModel> assetsByChannels,
            DateTimeOffset day, HourMinuteModel selectedHour);
    }
}
