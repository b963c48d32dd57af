/*
 * A password change request that carries the old and new passwords, the user token, the platform
 * codename and the authentication method codename.
 */
using Dordenor.Video.Contracts;

namespace VellaTix.Contracts.Messages
{
    public class ChangePasswordArgs : IPlatformArgs, IUserArgs
    {
        public string AuthenticationMethodCodename { get; set; }
        public string NewPassword { get; set; }
        public string OldPassword { get; set; }
        public string PlatformCodename { get; set; }
        public string Token { get; set; }
    }
}
