using System;
using System.Collections.Generic;
using VellaTix.Sdk.Abstractions.LiveData;
using VellaTix.Sdk.Abstractions.Services;

namespace VellaTix.Sdk.Portable.Services.Implementations
{
    /// <summary>
    /// The availability lines of an asset page: from when and until when a title can be watched,
    /// and its premiere date, with dates in the app's date format.
    /// </summary>
    public class AvailabilityDescriptionService : IAvailabilityDescriptionService
    {
        private readonly IStringsService stringsService;
        private readonly IDayFormatService dayFormatService;

        public AvailabilityDescriptionService(IStringsService stringsService, IDayFormatService dayFormatService)
        {
            this.stringsService = stringsService;
            this.dayFormatService = dayFormatService;
        }

        public string GetAvailabilityFromDescription(DateTimeOffset availableTo, List<string> productCodename = null) =>
            $"{stringsService.Format("sdk.availableFrom")} {Date(availableTo)}";

        public string GetAvailabilityToDescription(DateTimeOffset availableFrom, List<string> productCodename = null) =>
            $"{stringsService.Format("sdk.availableTo")} {Date(availableFrom)}";

        public string GetPremiereDateDescription(AssetLiveData model) =>
            model?.PremiereDate is { } premiere ? $"{stringsService.Format("sdk.moviePremiere")} {Date(premiere)}" : string.Empty;

        private string Date(DateTimeOffset date) => date.ToLocalTime().ToString(dayFormatService.GetFullDateFormat());
    }
}
