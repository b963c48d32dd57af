/*
 * Service response that carries a single payment method result, shaped like the codename variant.
 */
using Dordenor.Common;

namespace Dordenor.Video.Contracts.Messages
{
    public class GetPaymentMethodByIdResponse : ServiceResponse
    {
        public PaymentMethodResult PaymentMethodResult { get; set; }
    }
}
