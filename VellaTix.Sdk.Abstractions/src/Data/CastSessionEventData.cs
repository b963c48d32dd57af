namespace VellaTix.Sdk.Abstractions.Data
{
    /// <summary>
    /// A change of the cast session.
    /// </summary>
    public class CastSessionEventData
    {
        public CastSessionEventType CastSessionEventType { get; set; }
    }
}
