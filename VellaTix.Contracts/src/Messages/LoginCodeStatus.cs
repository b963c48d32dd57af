/*
 * Login code states with implicit values 0, 1 and 2, and no string converter attribute.
 */
namespace VellaTix.Contracts.Messages
{
    public enum LoginCodeStatus
    {
        AuthenticationConfirmed,
        WaitingForAuthentication,
        TokenExpired,
    }
}
