/*
 * Holds a password-change outcome plus two password-policy objects: the configured policy and the
 * evaluated policy result.
 */
using PasswordPolicyConfig = Dordenor.Video.Contracts.PasswordPolicyConfig;
namespace VellaTix.Sdk.Abstractions.Contracts.Messages
{
    public class LocalChangePasswordResult : ServiceResultBase
    {
        public PasswordPolicyConfig PolicyConfig { get; set; }

        public PasswordPolicyConfig PolicyResult { get; set; }    
    }
}
