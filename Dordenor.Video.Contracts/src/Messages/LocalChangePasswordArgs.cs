/*
 * Holds a password change request: the caller's token, the old and new password, and the platform
 * and authentication method codenames it exposes through IPlatformArgs.
 */
namespace Dordenor.Video.Contracts.Messages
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
