/*
 * Account management: deletion, plus local and external user verification that share args and
 * result types.
 */
using Dordenor.Video.Contracts.Messages;

namespace Dordenor.Video.Contracts
{
  public interface IManageUserAccountService
  {
    LocalDeleteAccountResult DeleteAccount(DeleteAccountArgs args);

    VerifyUserResult LocalVerifyUser(VerifyUserArgs args);

    VerifyUserResult ExternalVerifyUser(VerifyUserArgs args);
  }
}
