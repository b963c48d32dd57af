/*
 * How a login happened: autologin, refresh token, or unspecified.
 */
namespace VellaTix.Sdk.Abstractions.Data
{
    public enum LoginType
    {
        Autologin,
        RefreshToken,
        Unspecified,
    }
}
