using System;
using Realms;

namespace VellaTix.Sdk.Abstractions.EmbeddedModels
{
    /// <summary>
    /// A day the TV guide can show.
    /// </summary>
    [Preserve(AllMembers = true)]
    public class AvailableDayLiveData : RealmObject
    {
        public DateTime DateTime { get; set; }
        public bool IsToday { get; set; }
    }
}
