/*
 * Adds no fields to ServiceResponse, so only the base response is returned.
 */
using Dordenor.Common;

namespace Dordenor.Video.Contracts.Messages
{
    public class PaymentConfirmationValidatorResponse : ServiceResponse
    {
    }
}
