namespace VellaTix.Sdk.Abstractions.Contracts.Messages
{
    /// <summary>
    /// Answer of asking for a password reset.
    /// </summary>
    public class RequestLocalPasswordResetResult : ServiceResponse
    {
    }
}
