/*
 * Request for validating a local password reset token, scoped to a platform and an authentication
 * method codename.
 */
using Dordenor.Common;

namespace Dordenor.Video.Contracts.Messages
{
    public class CheckResetLocalPasswordTokenArgs : IPlatformArgs
    {
        public string ResetToken { get; set; }

        public string PlatformCodename { get; set; }

        public string AuthenticationMethodCodename { get; set; }
    }
}
