/*
 * State of a login-code check: confirmed (0), waiting (1) or token expired (2).
 */
namespace VellaTix.Sdk.Abstractions.Contracts.Messages
{
    public enum LoginCodeStatus
    {
        AuthenticationConfirmed,
        WaitingForAuthentication,
        TokenExpired
    }
}
