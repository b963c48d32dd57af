/*
 * Carries a user token and a login code to be checked.
 */
namespace VellaTix.Sdk.Abstractions.Contracts.Messages
{
    public class CheckLoginCodeArgs : IUserArgs
    {
        public string Token { get; set; }
        public string LoginCode { get; set; }
    }
}
