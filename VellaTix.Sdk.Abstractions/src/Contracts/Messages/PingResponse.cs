namespace VellaTix.Sdk.Abstractions.Contracts.Messages
{
    /// <summary>
    /// Answer of the content access ping.
    /// </summary>
    public class PingResponse : ServiceResponse
    {
        public int Counter { get; set; }
        public int PlaybackCondition { get; set; }
        public string Signature { get; set; }
    }
}
