/*
 * Request data that pairs an access token with the PIN to set.
 */
namespace VellaTix.Sdk.Abstractions.Contracts.Messages
{
    public class SetUserPinCodeArgs
    {
        public string Token { get; set; }

        public string Pin { get; set; }
    }
}
