/*
 * Extends ServiceResponse with the password policy configuration and the policy result described
 * below.
 */
using Dordenor.Common;

namespace Dordenor.Video.Contracts.Messages
{
    public class PasswordPolicyResponse : ServiceResponse
    {
        public PasswordPolicyConfig PolicyConfig { get; set; }

        /// <summary>
        /// 0 - Poprawne
        /// 1 - Przekroczona liczba znaków „narastająca”
        /// </summary>
        public PasswordPolicyConfig PolicyResult { get; set; }
    }
}
