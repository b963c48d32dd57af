/*
 * Arguments for recording a free transaction; all fields come from BuyArgsBase.
 */
namespace Dordenor.Video.Contracts.Messages
{
    public class AddFreeTransactionArgs : BuyArgsBase
    {
    }
}
