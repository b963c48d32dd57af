/*
 * Plugin hook that handles extra key-value info for a user's transaction made with a free code.
 */
using System.Collections.Generic;

namespace Dordenor.Video.Contracts
{
  public interface IUseFreeCodePluginService
  {
    void HandleAdditionalFields(int userId, int transactionId, IDictionary<string, string> additionalInfo);
  }
}
