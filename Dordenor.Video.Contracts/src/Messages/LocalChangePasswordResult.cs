using Dordenor.Common.Contracts;

namespace Dordenor.Video.Contracts.Messages
{
    /// <summary>
    /// Returns the password policy together with the outcome of checking the new password against
    /// it.
    /// </summary>
    public class LocalChangePasswordResult : ServiceResultBase
    {
        public PasswordPolicyConfig PolicyConfig { get; set; }

        /// <summary>
        /// 0 - Hasło poprawne
        /// 1 - Przekroczona liczba znaków „narastająca”
        /// </summary>
        public PasswordPolicyConfig PolicyResult { get; set; }
    }
}
