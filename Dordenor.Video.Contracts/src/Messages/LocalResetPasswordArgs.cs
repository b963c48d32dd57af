/*
 * Pairs a reset token and a new password with the platform and authentication method codenames.
 */
namespace Dordenor.Video.Contracts.Messages
{
    public class LocalResetPasswordArgs : IPlatformArgs
    {
        public string ResetToken { get; set; }
        public string NewPassword { get; set; }

        public string PlatformCodename { get; set; }
        public string AuthenticationMethodCodename { get; set; }
    }
}
