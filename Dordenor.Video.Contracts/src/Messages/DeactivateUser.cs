using Dordenor.Common;

namespace Dordenor.Video.Contracts.Messages
{
    /// <summary>
    /// Deactivates the account of the user holding Token.
    /// </summary>
    public class DeactivateUserArgs : IPlatformArgs, IUserArgs
    {
        public string Token { get; set; }
        public string PlatformCodename { get; set; }
    }

    /// <summary>
    /// Carries only the base response.
    /// </summary>
    public class DeactivateUserResponse : ServiceResponse
    {
    }
}
