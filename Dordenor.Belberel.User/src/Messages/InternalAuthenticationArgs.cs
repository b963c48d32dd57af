/*
 * Login request holding the authentication method codename, the caller's IP, the login and
 * password, and the platform codename.
 */
namespace Dordenor.Belberel.User.Messages
{
    public class InternalAuthenticationArgs
    {
        public string AuthenticationMethodCodename { get; set; }
        public string Ip { get; set; }
        public string Login { get; set; }
        public string Password { get; set; }
        public string PlatformCodename { get; set; }
    }
}
