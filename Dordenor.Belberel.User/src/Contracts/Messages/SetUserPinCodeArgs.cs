/*
 * Token-identified request carrying the PIN to set for the user.
 */
namespace Dordenor.Belberel.User.Contracts.Messages
{
    public class SetUserPinCodeArgs
    {
        public string Token { get; set; }
        public string Pin { get; set; }
    }
}
