using Dordenor.Common.Contracts;

namespace Dordenor.Video.Contracts.Messages
{
    /// <summary>
    /// Sets a local password for the user or device holding TokenValue.
    /// </summary>
    public class SetLocalPasswordArgs : IPlatformArgs
    {
        public string TokenValue { get; set; }
        public string Password { get; set; }
        public string PlatformCodename { get; set; }
        public string AuthenticationMethodCodename { get; set; }
        public string Ip { get; set; }
    }

    /// <summary>
    /// Returns the policy that applied and the outcome of checking the password against it.
    /// </summary>
    public class SetLocalPasswordResult : ServiceResultBase
    {
        public PasswordPolicyConfig PolicyConfig { get; set; }
        public PasswordPolicyConfig PolicyResult { get; set; }
    }
}
