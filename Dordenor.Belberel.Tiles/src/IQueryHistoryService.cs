/*
 * Reads and clears a user's query history through argument and response message pairs.
 */
using Dordenor.Belberel.Tiles.Messages;

namespace Dordenor.Belberel.Tiles
{
    public interface IQueryHistoryService
    {
        GetUserHistoryResponse GetUserHistory(GetUserHistoryArgs args);
        ClearHistoryResponse ClearUserHistory(ClearUserHistoryArgs args);
    }
}
