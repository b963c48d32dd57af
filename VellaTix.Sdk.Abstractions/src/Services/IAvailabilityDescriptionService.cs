/*
 * Turns availability dates, and a premiere date taken from asset live data, into description
 * strings; each date method takes an optional list of product codenames that defaults to null.
 */
namespace VellaTix.Sdk.Abstractions.Services
{
    using System;
    using System.Collections.Generic;
    using LiveData;

    public interface IAvailabilityDescriptionService
    {
        string GetAvailabilityFromDescription(DateTimeOffset availableTo, List<string> productCodename = null);
        string GetAvailabilityToDescription(DateTimeOffset availableFrom, List<string> productCodename = null);
        string GetPremiereDateDescription(AssetLiveData model);
    }
}
