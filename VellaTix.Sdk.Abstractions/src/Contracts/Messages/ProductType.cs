/*
 * Product kinds with fixed numbers. The later names are aliases, so Svod, SVod and Subscription
 * all equal SVOD, value 2, and compare equal to it.
 */
namespace VellaTix.Sdk.Abstractions.Contracts.Messages
{
    public enum ProductType
    {
        TVOD = 1,
        SVOD = 2,
        PlaybackTime = 3,
        Offer = 4,
        Coupon = 5,
        Additional = 6,
        NonOttProduct = 7,
        Content = 9,
        Basic = 10,
        Advanced = 11,
        Goods = 12,
        // The newer names of the same types.
        Tvod = TVOD,
        Svod = SVOD,
        SVod = SVOD,
        Subscription = SVOD
    }
}
