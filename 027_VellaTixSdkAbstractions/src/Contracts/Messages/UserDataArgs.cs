namespace VellaTix.Sdk.Abstractions.Contracts.Messages
{
    /// <summary>
    /// Arguments of the set-user-data call.
    /// </summary>
    public class UserDataArgs
    {
    }
}
