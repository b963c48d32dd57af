/*
 * Reports a password reset outcome on top of ServiceResultBase, adding the account email and the
 * password policy configuration next to the policy check result.
 */
using Dordenor.Common.Contracts;

namespace Dordenor.Video.Contracts.Messages
{
    public class LocalResetPasswordResult : ServiceResultBase
    {
        public string Email { get; set; }

        public PasswordPolicyConfig PolicyConfig { get; set; }

        /// <summary>
        /// 0 - Hasło poprawne 
        /// 1 - Przekroczona liczba znaków „narastająca” 
        /// </summary>
        public PasswordPolicyConfig PolicyResult { get; set; }
    }
}
