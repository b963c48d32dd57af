using Dordenor.Common.Contracts;

namespace Dordenor.Video.Contracts.Messages
{
    /// <summary>
    /// Sends the user a new e-mail confirmation link (answered by ConfirmEmail).
    /// </summary>
    public class RequestEmailConfirmationArgs : IPlatformArgs, IUserArgs
    {
        public string Token { get; set; }
        public string PlatformCodename { get; set; }
    }

    /// <summary>
    /// Carries only the base result.
    /// </summary>
    public class RequestEmailConfirmationResult : ServiceResultBase
    {
    }
}
