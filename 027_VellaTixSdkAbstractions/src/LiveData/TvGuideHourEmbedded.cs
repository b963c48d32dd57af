using Realms;

namespace VellaTix.Sdk.Abstractions.LiveData
{
    /// <summary>
    /// One hour column of the TV guide by hours.
    /// </summary>
    [Preserve(AllMembers = true)]
    public class TvGuideHourEmbedded : EmbeddedObject
    {
    }
}
