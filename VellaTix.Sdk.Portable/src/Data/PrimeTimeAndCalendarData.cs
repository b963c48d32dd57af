using System;

namespace VellaTix.Sdk.Portable.Data
{
    /// <summary>
    /// The day and prime time last chosen in the TV guide, kept while the app runs.
    /// </summary>
    public class PrimeTimeAndCalendarData
    {
        public DateTime? SelectedDateTime { get; set; }

        public int SelectedPrimeTimeIndex { get; set; }
    }
}
