/*
 * Platform-scoped args for a local password reset. One type sets a new password using a reset
 * token; the other checks a reset token on its own.
 */
using Dordenor.Video.Contracts;

namespace VellaTix.Contracts.Messages
{
    public class VellaTixLocalResetPasswordArgs : IPlatformArgs
    {
        public string ResetToken { get; set; }
        public string NewPassword { get; set; }
        public string PlatformCodename { get; set; }
    }

    public class VellaTixCheckResetLocalPasswordTokenArgs : IPlatformArgs
    {
        public string ResetToken { get; set; }
        public string PlatformCodename { get; set; }
    }
}
