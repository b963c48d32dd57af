namespace Dordenor.Authentication.Contracts.Messages
{
    /// <summary>
    /// User data passed with external and additional registrations.
    /// </summary>
    public class UserData
    {
    }
}
