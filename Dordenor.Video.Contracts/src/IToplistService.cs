/*
 * Toplist queries: list all toplists, get one toplist, and get a toplist's content.
 */
using Dordenor.Video.Contracts.Messages;

namespace Dordenor.Video.Contracts
{
  public interface IToplistService
  {
    GetToplistContentResponse GetToplistContent(GetToplistContentArgs args);

    GetToplistsResponse GetToplists(GetToplistsArgs args);

    GetToplistResult GetToplist(GetToplistArgs args);
  }
}
