/*
 * Edits and syncs playlists of a given PlaylistType by adding or removing one entity, replacing
 * the whole list with an id array, and reading the list as a PlaylistMediaContentDto.
 */
using System.Threading.Tasks;
using VellaTix.Sdk.Abstractions.Contracts.Messages;
using VellaTix.Sdk.Abstractions.Models;
using Realms;

namespace VellaTix.Sdk.Portable.Repositories
{
    public interface IPlaylistDtoRepository
    {
        /// <summary>
        /// Add and remove each return a bool for the change.
        /// </summary>
        Task<bool> AddMediaContentAsync(EntityIdentifier entityIdentifier, PlaylistType playlistType);

        Task<bool> RemoveMediaContentAsync(EntityIdentifier entityIdentifier, PlaylistType playlistType);

        Task SyncContentListAsync(PlaylistType playlistType, bool refresh = false);

        Task SetContentsListAsync(PlaylistType playlistType, EntityIdentifier[] contentEntityIds);

        /// <summary>
        /// Two GetContentListDto overloads: this one reads through a realm the caller passes in,
        /// the other returns the dto paired in a RealmItemPair.
        /// </summary>
        PlaylistMediaContentDto GetContentListDto(PlaylistType playlistType, Realm realm);

        RealmItemPair<PlaylistMediaContentDto> GetContentListDto(PlaylistType playlistType);
    }
}
