/*
 * Access level to a movie, numbered from CanPlay 1 to Bought 5.
 */
namespace VellaTix.Sdk.Abstractions.Contracts.Messages
{
    public enum MovieAccessLevel
    {
        CanPlay = 1,
        CanAcquire,
        CanBuy,
        NotAvailable,
        Bought,
    }
}
