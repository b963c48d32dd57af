namespace Dordenor.Authentication.Contracts.Messages
{
    /// <summary>
    /// Kind of an authentication method (see AuthenticationMethodResult).
    /// </summary>
    public enum AuthenticationMethodType
    {
    }
}
