/*
 * Request data for changing a PIN: the token, the old PIN and the new one.
 */
namespace VellaTix.Sdk.Abstractions.Contracts.Messages
{
    public class UpdateUserPinCodeArgs
    {
        public string Token { get; set; }

        public string OldPin { get; set; }

        public string NewPin { get; set; }
    }
}
