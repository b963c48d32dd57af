/*
 * Token-identified request carrying the PIN to validate for the user.
 */
namespace Dordenor.Belberel.User.Contracts.Messages
{
    public class ValidateUserPinCodeArgs
    {
        public string Token { get; set; }
        public string Pin { get; set; }
    }
}
