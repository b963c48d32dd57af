using Dordenor.Common.Contracts;

namespace Dordenor.Video.Contracts.Messages
{
    /// <summary>
    /// First step of a password reset: sends a reset token to the account with this Email.
    /// </summary>
    public class RequestLocalPasswordResetArgs : IPlatformArgs
    {
        public string Email { get; set; }
        public string PlatformCodename { get; set; }
        public string AuthenticationMethodCodename { get; set; }
    }

    /// <summary>
    /// Answer of asking for a password reset.
    /// </summary>
    public class RequestLocalPasswordResetResult : ServiceResultBase
    {
    }
}
