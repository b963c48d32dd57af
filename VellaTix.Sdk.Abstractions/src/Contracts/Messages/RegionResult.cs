namespace VellaTix.Sdk.Abstractions.Contracts.Messages
{
    /// <summary>
    /// A region of the geolocation answer.
    /// </summary>
    public class RegionResult
    {
        public string Codename { get; set; }
    }
}
