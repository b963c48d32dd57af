/*
 * Service response that carries a single payment method result.
 */
using Dordenor.Common;

namespace Dordenor.Video.Contracts.Messages
{
    public class GetPaymentMethodByCodenameResponse : ServiceResponse
    {
        public PaymentMethodResult PaymentMethodResult { get; set; }
    }
}
