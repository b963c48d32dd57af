namespace VellaTix.Sdk.Abstractions.Contracts.Messages
{
    /// <summary>
    /// Answer of the content access ping.
    /// </summary>
    public class PingResponse : ServiceResponse
    {
    }
}
