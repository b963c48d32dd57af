/*
 * Empty response for order cancellation; all outcome data comes from ServiceResponse.
 */
using Dordenor.Common;

namespace Dordenor.Video.Contracts.Messages
{
    public class CancelPaymentOrderResponse: ServiceResponse
    {
    }
}
