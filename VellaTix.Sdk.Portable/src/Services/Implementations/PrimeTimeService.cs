/*
 * Builds an ordered list of prime-time entries from the "Video.Epg.General.PrimeTimes" setting,
 * optionally led by a localized "now" entry. The setting is read through the settings manager,
 * converted to time entries, and each entry becomes a model with an hour-minute value and a clock
 * label.
 */
using System.Collections.Generic;
using System.Linq;
using VellaTix.Sdk.Abstractions.Contracts.Messages;
using VellaTix.Sdk.Abstractions.LiveData;
using VellaTix.Sdk.Abstractions.Services;
using VellaTix.Sdk.Portable.Models;
using VellaTix.Sdk.Portable.Services;
using Newtonsoft.Json.Linq;

namespace VellaTix.Sdk.Portable.Services.Implementations
{
    public class PrimeTimeService : IPrimeTimeService
    {
        private readonly ISettingsManager settingsManager;
        private readonly IStringsService stringsService;

        public PrimeTimeService(ISettingsManager settingsManager, IStringsService stringsService)
        {
            this.settingsManager = settingsManager;
            this.stringsService = stringsService;
        }

        public IList<PrimeTimeModel> GetPrimeTimesList(bool shouldIncludeNow = false)
        {
            var list = new List<PrimeTimeModel>();
            // If the setting is absent or not a JSON container, an empty list is returned, even
            // when shouldIncludeNow is true.
            if(settingsManager.GetSetting("Video.Epg.General.PrimeTimes") is JContainer primeTime)
            {
                if (primeTime.ToObject<EpgPrimeTime[]>() is EpgPrimeTime[] hoursList)
                {
                    // The "now" entry has no hour and is added first, so it comes before every
                    // configured time.
                    if (shouldIncludeNow)
                    {
                        list.Add(new PrimeTimeModel
                        {
                            Hour = null,
                            Name = stringsService.Format("sdk.now"),
                            Type = PrimeTimeType.Now
                        });
                    }

                    list.AddRange(hoursList.Select(item =>
                    {
                        // Type is not set here, so it keeps its default value; a time of 9 hours 5
                        // minutes gets the label "09:05".
                        return new PrimeTimeModel
                        {
                            Hour = HourMinuteModel.FromTimeSpan(item.Time, true),
                            Name = item.Time.ToString(@"hh\:mm"),
                        };
                    }));
                }
            }
            return list;
        }
    }
}
