/*
 * Promo code discount kinds numbered from 1; Amount and Percentage are aliases of DiscountAmount
 * (3) and DiscountPercent (2).
 */
namespace VellaTix.Sdk.Abstractions.Contracts.Messages
{
    public enum PromoCodeDiscountType
    {
        Free = 1,
        DiscountPercent,
        DiscountAmount,
        AdditionalDays,
        Voucher,
        // The newer names.
        Amount = DiscountAmount,
        Percentage = DiscountPercent
    }
}
