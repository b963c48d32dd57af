// Favourites through the portable layer (029): FavoritesContentManager and PlaylistDtoRepository
// over the real API client and HTTP core, against the server stand-in.
using System.Linq;
using System.Threading.Tasks;
using Realms;
using VellaTix.Sdk.Abstractions.Contracts.Messages;
using VellaTix.Sdk.Abstractions.Services;
using VellaTix.Sdk.Portable.Repositories;
using Xunit;

namespace Tests.Portable
{
    /// <summary>
    /// Favourites through the manager and the playlist repository, each against the test server
    /// with a signed-in user.
    /// </summary>
    public class FavouritesTests
    {
        /// <summary>
        /// Codenames of the first count VOD tiles in store order; fewer are returned if the store
        /// holds fewer.
        /// </summary>
        private static string[] Vods(PortableStack stack, int count) =>
            stack.Server.Store.Tiles.Where(t => t.Type == "vod").Take(count).Select(t => t.Codename).ToArray();

        [Fact]
        public async Task FavouritesAreAddedAndRemovedAndAFailedRemovalIsReported()
        {
            using var stack = new PortableStack();
            stack.LogIn();
            var favourites = stack.Resolve<IFavoritesContentManager>();
            var vod = Vods(stack, 1)[0];

            Assert.False(await favourites.IsFavoriteAssetAsync(vod));
            // No failure callback is passed here; the failing delete below passes one.
            Assert.True(await favourites.AddToFavoritesListAsync(vod, null));
            Assert.Contains(vod, (await favourites.GetContentListAsync()).Select(c => c.Codename));
            Assert.True(await favourites.IsFavoriteAssetAsync(vod));

            Assert.True(await favourites.DeleteFromFavoritesListAsync(vod, null));
            Assert.False(await favourites.IsFavoriteAssetAsync(vod));
            // forceReload fetches a fresh list, so the removal is checked against the server
            // rather than a cached copy.
            Assert.DoesNotContain(vod, (await favourites.GetContentListAsync(forceReload: true)).Select(c => c.Codename));

            var failed = false;
            // Deleting an asset no longer in the list returns false and runs the callback, which
            // is how the caller learns of the failure.
            Assert.False(await favourites.DeleteFromFavoritesListAsync(vod, () => failed = true));
            Assert.True(failed);
        }

        [Fact]
        public async Task RepositoryKeepsTheServersPlaylistInRealmAndReadsItBack()
        {
            using var stack = new PortableStack();
            stack.LogIn();
            var repository = stack.Resolve<IPlaylistDtoRepository>();

            // The stand-in's user starts with some favourites: the first sync stores them.
            await repository.SyncContentListAsync(PlaylistType.Favorites, refresh: true);
            string[] initial;
            // GetContentListDto returns a disposable pair; the keys are copied into an array
            // before it is disposed.
            using (var pair = repository.GetContentListDto(PlaylistType.Favorites))
                initial = pair.Item.PlaylistDictionary.Keys.ToArray();
            // Two VODs not already favourites are picked so that each add really changes the list.
            var vods = stack.Server.Store.Tiles.Where(t => t.Type == "vod" && !initial.Contains(t.Codename))
                .Take(2).Select(t => t.Codename).ToArray();
            // Guards against a store with too few VODs to run the rest of the test.
            Assert.Equal(2, vods.Length);

            foreach (var vod in vods)
                Assert.True(await repository.AddMediaContentAsync(new EntityIdentifier { Codename = vod }, PlaylistType.Favorites));

            using (var pair = repository.GetContentListDto(PlaylistType.Favorites))
            {
                // Compared unordered: the stored keys must be the initial favourites plus both
                // added codenames.
                Assert.Equal(initial.Concat(vods).OrderBy(v => v), pair.Item.PlaylistDictionary.Keys.OrderBy(k => k));
                var stored = pair.Item.PlaylistDictionary[vods[0]];
                // The stored entry carries the id of the matching store tile.
                Assert.Equal(stack.Server.Store.Tiles.Single(t => t.Codename == vods[0]).Id, stored.Id);
            }

            Assert.True(await repository.RemoveMediaContentAsync(new EntityIdentifier { Codename = vods[0] }, PlaylistType.Favorites));
            using (var pair = repository.GetContentListDto(PlaylistType.Favorites))
                Assert.Equal(initial.Append(vods[1]).OrderBy(v => v), pair.Item.PlaylistDictionary.Keys.OrderBy(k => k));

            // A new sync replaces the stored list with the server's.
            using (var realm = stack.Resolve<VellaTix.Sdk.Portable.RealmDb.ITilesDtoDb>().GetRealm())
                realm.Write(() => repository.GetContentListDto(PlaylistType.Favorites, realm).PlaylistDictionary.Clear());
            // Syncing after the local wipe must bring back the server's list, proving the adds and
            // removes reached the server.
            await repository.SyncContentListAsync(PlaylistType.Favorites, refresh: true);
            using (var pair = repository.GetContentListDto(PlaylistType.Favorites))
                Assert.Equal(initial.Append(vods[1]).OrderBy(v => v), pair.Item.PlaylistDictionary.Keys.OrderBy(k => k));
        }
    }
}
