/*
 * Token-identified request carrying both the current PIN and its replacement.
 */
namespace Dordenor.Belberel.User.Contracts.Messages
{
    public class UpdateUserPinCodeArgs
    {
        public string Token { get; set; }
        public string OldPin { get; set; }
        public string NewPin { get; set; }
    }
}
