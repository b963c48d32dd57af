namespace VellaTix.Sdk.Abstractions.Contracts.Messages
{
    /// <summary>
    /// Profile data of the user profile call.
    /// </summary>
    public class Pdga
    {
    }
}
