/*
 * Local account authentication: login, registration, password change, setting a password, and a
 * reset flow split into request, token check and reset. FinalizeToken is the one operation that
 * takes a raw token string rather than an args object.
 */
using Dordenor.Video.Contracts.Messages;

namespace Dordenor.Video.Contracts
{
  public interface ILocalAuthenticationService
  {
    LocalLoginResult Login(LocalLoginArgs args);

    LocalRegisterResult Register(LocalRegisterArgs args);

    LocalChangePasswordResult ChangePassword(LocalChangePasswordArgs args);

    RequestLocalPasswordResetResult RequestPasswordReset(RequestLocalPasswordResetArgs args);

    CheckResetLocalPasswordTokenResult CheckResetPasswordToken(CheckResetLocalPasswordTokenArgs args);

    LocalResetPasswordResult ResetPassword(LocalResetPasswordArgs args);

    SetLocalPasswordResult SetPassword(SetLocalPasswordArgs args);

    FinalizeTokenResponse FinalizeToken(string tokenValue);
  }
}
