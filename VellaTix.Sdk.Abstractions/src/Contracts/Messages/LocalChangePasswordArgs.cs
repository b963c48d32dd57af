/*
 * Holds the input for a local password change: the session token, the old and new passwords, and
 * the platform and authentication-method codenames.
 */
namespace VellaTix.Sdk.Abstractions.Contracts.Messages
{
    public class LocalChangePasswordArgs : IPlatformArgs
    {
        public string TokenValue { get; set; }

        public string NewPassword { get; set; }

        public string OldPassword { get; set; }

        public string PlatformCodename { get; set; }

        public string AuthenticationMethodCodename { get; set; }
    }
}
