/*
 * Single entry point that handles an incoming external notification and reports a result.
 */
using System.ServiceModel;
using Dordenor.Video.Contracts.Messages;

namespace Dordenor.Video.Contracts
{
  public interface IExternalNotificationService
  {
    HandleExternalNotificationResult HandleExternalNotification(HandleExternalNotificationArgs args);
  }
}
