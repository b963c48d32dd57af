/*
 * Contract for checking, setting and changing a user's PIN; each request names the user by a token
 * inside its args.
 */
using Dordenor.Belberel.User.Contracts.Messages;

namespace Dordenor.Belberel.User.Contracts
{
    public interface IUserPinCodeService
    {
        ValidateUserPinCodeResponse ValidateUserPinCode(ValidateUserPinCodeArgs args);

        SetUserPinCodeResponse SetUserPinCode(SetUserPinCodeArgs args);

        UpdateUserPinCodeResponse UpdateUserPinCode(UpdateUserPinCodeArgs args);
    }
}
