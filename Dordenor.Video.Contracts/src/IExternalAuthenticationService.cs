/*
 * Authentication through external sign-in: login, register, a combined login-or-register that
 * reuses the register args, and Connect.
 */
using Dordenor.Video.Contracts.Messages;

namespace Dordenor.Video.Contracts
{
  public interface IExternalAuthenticationService
  {
    ExternalLoginResult Login(ExternalLoginArgs args);

    ExternalRegisterResult Register(ExternalRegisterArgs args);

    ExternalLoginOrRegisterResult LoginOrRegister(ExternalRegisterArgs args);

    ExternalConnectResult Connect(ExternalConnectArgs args);
  }
}
