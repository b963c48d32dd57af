/*
 * User playlists: add, remove, replace and reorder the media contents of a playlist; create,
 * remove, rename and list playlists. It also provides continue-contents queries and lookups
 * between playlists and media contents.
 */
using Dordenor.Video.Contracts.Messages;

namespace Dordenor.Video.Contracts
{
  public interface IPlaylistService
  {
    AddMediaContentPlaylistResult AddMediaContent(AddMediaContentPlaylistArgs args);

    RemoveMediaContentPlaylistResult RemoveMediaContent(RemoveMediaContentPlaylistArgs args);

    SetMediaContentsResult SetMediaContents(SetMediaContentsArgs args);

    ReorderPlaylistResult ReorderPlaylist(ReorderPlaylistArgs args);

    AddPlaylistResult AddPlaylist(AddPlaylistArgs args);

    RemovePlaylistResult RemovePlaylist(RemovePlaylistArgs args);

    RenamePlaylistResult RenamePlaylist(RenamePlaylistArgs args);

    GetPlaylistsResult GetPlaylists(GetPlaylistsArgs args);

    GetContinueContentsResponse GetContinueContents(GetContinueContentsArgs args);

    /// <summary>
    /// Returns the same GetContinueContentsResponse type as GetContinueContents, so both give
    /// results in one shape.
    /// </summary>
    GetContinueContentsResponse GetContinueContentForSeries(GetContinueContentForSeriesArgs args);

    GetPlaylistMediaContentsResponse GetPlaylistMediaContents(GetPlaylistMediaContentsArgs args);

    GetUserPlaylistForMediaContentsResponse GetUserPlaylistForMediaContents(GetUserPlaylistForMediaContentsArgs args);
  }
}
