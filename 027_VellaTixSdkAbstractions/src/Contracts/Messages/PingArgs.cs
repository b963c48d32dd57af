namespace VellaTix.Sdk.Abstractions.Contracts.Messages
{
    /// <summary>
    /// Arguments of the content access ping.
    /// </summary>
    public class PingArgs
    {
    }
}
