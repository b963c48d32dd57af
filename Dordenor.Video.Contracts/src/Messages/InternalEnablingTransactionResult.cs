/*
 * Pairs a movie id with the enabling transaction result that applies to it.
 */
namespace Dordenor.Video.Contracts.Messages
{
    public class InternalEnablingTransactionResult
    {
        public int MovieId { get; set; }
        public EnablingTransactionResult EnablingTransaction { get; set; }
    }
}
