/*
 * Plugin hook that handles extra fields of an online purchase for a user and transaction.
 */
using Dordenor.Video.Contracts.Messages;

namespace Dordenor.Video.Contracts
{
  public interface IBuyOnlinePluginService
  {
    void HandleAdditionalFields(int userId, int transactionId, BuyOnlineArgs args);
  }
}
