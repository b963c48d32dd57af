/*
 * Keeps the user's playlists (favourites, starred and locked channels) in the tiles DTO realm,
 * each stored under its playlist codename as a dictionary keyed by content codename. Add and set
 * send the change to the server and, when the response is accepted, download the whole list again.
 * Remove deletes only the one local entry. SyncContentListAsync pages through the server list and
 * replaces the stored dictionary only when every page succeeded. Readers call GetContentListDto
 * either with a realm they own or through a pair that owns the realm it opens.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Realms;
using VellaTix.Sdk.Abstractions.Contracts.DataTransferObjects;
using VellaTix.Sdk.Abstractions.Contracts.Messages;
using VellaTix.Sdk.Abstractions.Services;
using VellaTix.Sdk.Portable.RealmDb;
using GetPlaylistMediaContentsArgs = Dordenor.Video.Contracts.Messages.GetPlaylistMediaContentsArgs;

namespace VellaTix.Sdk.Portable.Repositories
{
    /// <summary>
    /// The user's playlists kept in the DTO realm: filled from BelberelPlaylist/GetPlaylistMediaContents
    /// and changed together with the server's list.
    /// </summary>
    public class PlaylistDtoRepository : IPlaylistDtoRepository
    {
        /// <summary>
        /// Entries asked for per page while downloading a playlist.
        /// </summary>
        private const int PageLimit = 100;

        private readonly IBelberelPlaylistApiService playlistApiService;
        private readonly IResponseHandler responseHandler;
        private readonly ITilesDtoDb tilesDtoDb;

        public PlaylistDtoRepository(IBelberelPlaylistApiService playlistApiService, IResponseHandler responseHandler, ITilesDtoDb tilesDtoDb)
        {
            this.playlistApiService = playlistApiService;
            this.responseHandler = responseHandler;
            this.tilesDtoDb = tilesDtoDb;
        }

        /// <summary>
        /// Any playlist type not listed, including Favorites, maps to "favourites". The codename is
        /// also the primary key of the stored DTO.
        /// </summary>
        public static string GetPlaylistCodename(PlaylistType playlistType)
        {
            switch (playlistType)
            {
                case PlaylistType.LockedChannels:
                    return "locked-channels";
                case PlaylistType.Starred:
                    return "starred";
                default:
                    return "favourites";
            }
        }

        public async Task<bool> AddMediaContentAsync(EntityIdentifier entityIdentifier, PlaylistType playlistType)
        {
            var response = await playlistApiService.AddMediaContentAsync(new AddMediaContentPlaylistArgs
            {
                ContentEntityId = new Dordenor.Common.EntityIdentifier { Id = entityIdentifier.Id, Codename = entityIdentifier.Codename },
                PlaylistCodename = GetPlaylistCodename(playlistType)
            });

            var added = false;
            // added becomes true only in the success callback. A failed response leaves it false
            // and the stored list unchanged.
            await responseHandler.HandleAsync(response, () => added = true, () => { });
            if (added)
            {
                // A full refresh brings in the new entry with the server's data for it.
                await SyncContentListAsync(playlistType, true);
            }

            return added;
        }

        public async Task<bool> RemoveMediaContentAsync(EntityIdentifier entityIdentifier, PlaylistType playlistType)
        {
            var response = await playlistApiService.RemoveMediaContentAsync(new RemoveMediaContentPlaylistArgs
            {
                ContentEntityId = new Dordenor.Common.EntityIdentifier { Id = entityIdentifier.Id, Codename = entityIdentifier.Codename },
                PlaylistCodename = GetPlaylistCodename(playlistType)
            });

            var removed = false;
            await responseHandler.HandleAsync(response, () => removed = true, () => { });
            if (removed)
            {
                using (var realm = tilesDtoDb.GetRealm())
                {
                    var dto = GetContentListDto(playlistType, realm);
                    // The local list is keyed by codename, so an identifier without one leaves the
                    // stored list as it was.
                    if (dto != null && entityIdentifier.Codename != null)
                    {
                        realm.Write(() => dto.PlaylistDictionary.Remove(entityIdentifier.Codename));
                    }
                }
            }

            return removed;
        }

        /// <summary>
        /// Downloads every page of the playlist and replaces the stored list; without refresh a list
        /// already stored is kept.
        /// </summary>
        public async Task SyncContentListAsync(PlaylistType playlistType, bool refresh = false)
        {
            var codename = GetPlaylistCodename(playlistType);
            // Without refresh, any stored list is kept as it is, even an empty one, and no request
            // is made.
            if (!refresh)
            {
                using (var realm = tilesDtoDb.GetRealm())
                {
                    if (GetContentListDto(playlistType, realm) != null)
                    {
                        return;
                    }
                }
            }

            // All pages are collected before anything is written, so a failure partway through
            // leaves the stored list as it was.
            var contents = new List<PlaylistMediaContentResultItem>();
            var page = 1;
            var totalPages = 1;
            var failed = false;
            do
            {
                var response = await playlistApiService.GetPlaylistMediaContentsAsync(new GetPlaylistMediaContentsArgs
                {
                    PlaylistCodename = codename,
                    Page = page,
                    Limit = PageLimit
                });

                await responseHandler.HandleAsync(response,
                    () =>
                    {
                        // Each page can update the total, and a missing pagination counts as one
                        // page. For example, TotalPages 3 with a limit of 100 asks for pages 1, 2
                        // and 3, up to 300 entries.
                        totalPages = response.ApiResponse.MediaContentsPagination?.TotalPages ?? 1;
                        contents.AddRange((response.ApiResponse.MediaContents ?? new List<Dordenor.Video.Contracts.Messages.PlaylistMediaContentResult>())
                            .Select(c => new PlaylistMediaContentResultItem(c.Codename, c.TileId, c.ContentType, c.Id)));
                    },
                    () => failed = true,
                    () => failed = true);
                // Either failure callback sets failed, which ends the loop after the current page.
                page++;
            }
            while (!failed && page <= totalPages);

            if (failed)
            {
                return;
            }

            using (var realm = tilesDtoDb.GetRealm())
            {
                realm.Write(() =>
                {
                    // The DTO is created on the first sync with the codename as its id. It is
                    // cleared and refilled, so entries removed on the server disappear.
                    var dto = realm.Find<PlaylistMediaContentDto>(codename) ?? realm.Add(new PlaylistMediaContentDto { Id = codename });
                    dto.PlaylistDictionary.Clear();
                    // Entries without a codename are skipped, and for a repeated codename the
                    // later entry wins.
                    foreach (var content in contents.Where(c => !string.IsNullOrEmpty(c.Codename)))
                    {
                        dto.PlaylistDictionary[content.Codename] = new BaseTileDto
                        {
                            Id = content.TileId,
                            Type = content.Type,
                            Codename = content.Codename,
                            OriginEntityId = content.OriginEntityId
                        };
                    }
                });
            }
        }

        public async Task SetContentsListAsync(PlaylistType playlistType, EntityIdentifier[] contentEntityIds)
        {
            var response = await playlistApiService.SetMediaContentsAsync(new SetMediaContentsArgs
            {
                ContentEntityIds = contentEntityIds?.Select(e => new Dordenor.Common.EntityIdentifier { Id = e.Id, Codename = e.Codename }).ToArray(),
                PlaylistCodename = GetPlaylistCodename(playlistType)
            });

            var set = false;
            await responseHandler.HandleAsync(response, () => set = true, () => { });
            if (set)
            {
                await SyncContentListAsync(playlistType, true);
            }
        }

        public PlaylistMediaContentDto GetContentListDto(PlaylistType playlistType, Realm realm)
        {
            return realm.Find<PlaylistMediaContentDto>(GetPlaylistCodename(playlistType));
        }

        public RealmItemPair<PlaylistMediaContentDto> GetContentListDto(PlaylistType playlistType)
        {
            var realm = tilesDtoDb.GetRealm();
            // The caller must dispose the pair, which closes the realm; Item is readable only
            // until then.
            return new RealmItemPair<PlaylistMediaContentDto>(realm, GetContentListDto(playlistType, realm));
        }

        /// <summary>
        /// Holds the server fields of one entry as plain values until all pages are in and the
        /// write starts.
        /// </summary>
        private sealed class PlaylistMediaContentResultItem
        {
            public PlaylistMediaContentResultItem(string codename, string tileId, string type, int originEntityId)
            {
                Codename = codename;
                TileId = tileId;
                Type = type;
                OriginEntityId = originEntityId;
            }

            public string Codename { get; }
            public string TileId { get; }
            public string Type { get; }
            public int OriginEntityId { get; }
        }
    }
}
