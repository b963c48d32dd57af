/*
 * Reports how many history entries a clear operation deleted.
 */
namespace VellaTix.Sdk.Abstractions.Contracts.Messages
{
    public class ClearHistoryResponse : ServiceResponse
    {
        public long DeletedCount;
    }
}
