/*
 * Token kinds with fixed numbers: Auth 0, PreAuth 1, PlayReady 2, Refresh 3.
 */
namespace VellaTix.Sdk.Abstractions.Contracts.Messages
{
    public enum UserTokenType
    {
        Auth = 0,
        PreAuth = 1,
        PlayReady = 2,
        Refresh = 3
    }
}
