/*
 * Pairs a user token with a login code that is to be checked.
 */
using Dordenor.Video.Contracts;

namespace VellaTix.Contracts.Messages
{
    public class CheckLoginCodeArgs : IUserArgs
    {
        public string Token { get; set; }
        public string LoginCode { get; set; }
    }
}
