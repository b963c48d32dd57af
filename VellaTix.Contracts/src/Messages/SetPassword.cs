/*
 * Set-password request that is both platform-scoped and user-scoped, carrying the authentication
 * method codename, IP, new password and token. The response is empty.
 */
using Dordenor.Common;
using Dordenor.Video.Contracts;

namespace VellaTix.Contracts.Messages
{
    public class SetPasswordArgs : IPlatformArgs, Dordenor.Video.Contracts.IUserArgs
    {
        public string AuthenticationMethodCodename { get; set; }
        public string Ip { get; set; }
        public string Password { get; set; }
        public string PlatformCodename { get; set; }
        public string Token { get; set; }
    }
    public class SetPasswordResponse : ServiceResponse
    {
    }

}
