/*
 * Request arguments carrying notification content with payment method and platform codenames, plus
 * a result type that adds nothing to ServiceResponse.
 */
using Dordenor.Common;

namespace Dordenor.Video.Contracts.Messages
{
    public class HandleExternalNotificationArgs
    {
        public string PaymentMethodCodename { get; set; }
        public string PlatformCodename { get; set; }
        public string NotificationContent { get; set; }
    }

    public class HandleExternalNotificationResult : ServiceResponse
    {
    }
}
