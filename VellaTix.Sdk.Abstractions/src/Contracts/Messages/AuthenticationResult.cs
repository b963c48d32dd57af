namespace VellaTix.Sdk.Abstractions.Contracts.Messages
{
    /// <summary>
    /// Outcome of a sign-in.
    /// </summary>
    public class AuthenticationResult
    {
    }
}
