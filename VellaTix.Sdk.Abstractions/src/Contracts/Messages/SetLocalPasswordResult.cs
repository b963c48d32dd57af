using PasswordPolicyConfig = Dordenor.Video.Contracts.PasswordPolicyConfig;
namespace VellaTix.Sdk.Abstractions.Contracts.Messages
{
    /// <summary>
    /// Returns both the policy that applied and the outcome of checking the password against it.
    /// </summary>
    public class SetLocalPasswordResult : ServiceResultBase
    {
        /// <summary>
        /// Contains password policy requirement
        /// </summary>
        public PasswordPolicyConfig PolicyConfig { get; set; }

        /// <summary>
        /// Contains policy verification result
        /// </summary>
        public PasswordPolicyConfig PolicyResult { get; set; }
    }
}
