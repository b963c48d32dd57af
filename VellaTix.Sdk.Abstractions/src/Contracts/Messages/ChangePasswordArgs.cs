/*
 * Carries a password change for the user identified by Token. It names the authentication method
 * and the platform alongside the old and new passwords.
 */
namespace VellaTix.Sdk.Abstractions.Contracts.Messages
{
    public class ChangePasswordArgs : IPlatformArgs, IUserArgs
    {
        public string AuthenticationMethodCodename { get; set; }

        /// <summary>
        /// Max 128 symbols
        /// </summary>
        public string NewPassword { get; set; }

        /// <summary>
        /// Max 128 symbols
        /// </summary>
        public string OldPassword { get; set; }
        public string PlatformCodename { get; set; }
        public string Token { get; set; }
    }
}
