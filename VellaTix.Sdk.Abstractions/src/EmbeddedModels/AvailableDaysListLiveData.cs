using System.Collections.Generic;
using Realms;

namespace VellaTix.Sdk.Abstractions.EmbeddedModels
{
    /// <summary>
    /// The days the TV guide can show.
    /// </summary>
    [Preserve(AllMembers = true)]
    public class AvailableDaysListLiveData : RealmObject
    {
        public IList<AvailableDayLiveData> Items { get; }
    }
}
