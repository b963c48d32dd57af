namespace Dordenor.Video.Contracts.Messages
{
    /// <summary>
    /// The user's data (see GetUserDataResult).
    /// </summary>
    public class UserDataResult
    {
    }
}
