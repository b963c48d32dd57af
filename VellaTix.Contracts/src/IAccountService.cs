/*
 * Defines the account operations as pairs of args and response: sign in, sign out, register,
 * confirm user, set or change password, refresh token, delete account and verify again.
 */
using VellaTix.Contracts.Messages;

namespace VellaTix.Contracts
{
    public interface IAccountService
    {
        AuthenticateResponse<GetProfileResponse> Authenticate(AuthenticateArgs args);
        /// <summary>
        /// Lets a caller receive a profile subtype; the new() constraint allows an implementation
        /// to create it.
        /// </summary>
        AuthenticateResponse<TResult> Authenticate<TResult>(AuthenticateArgs args) where TResult : GetProfileResponse, new();
        LogoutResponse Logout(LogoutArgs args);
        RegisterResponse Register(RegisterArgs args);
        ConfirmUserResponse ConfirmUser(ConfirmUserArgs args);
        SetPasswordResponse SetPassword(SetPasswordArgs args);
        ChangePasswordResponse ChangePassword(ChangePasswordArgs args);
        RefreshAuthTokenResponse RefreshAuthToken(RefreshAuthTokenArgs args);
        DeleteAccountResponse DeleteAccount(DeleteUserAccountArgs args);
        VerifyUserByCurrentAuthenticationMethodResponse VerifyUserByCurrentAuthenticationMethod(VerifyUserByCurrentAuthMethodArgs args);
    }
}
