// The tiles repository (029 TilesDtoRepository): whole tiles from the tiles API kept in the tiles
// Realm (stubs/Realm) and read back, over the real API client and HTTP core against the stand-in.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Autofac;
using VellaTix.Sdk.Abstractions.Contracts.DataTransferObjects.Tiles;
using VellaTix.Sdk.Abstractions.Contracts.Messages;
using VellaTix.Sdk.Abstractions.Services;
using VellaTix.Sdk.Abstractions.Tiles;
using VellaTix.Sdk.Portable.RealmDb;
using VellaTix.Sdk.Portable.Repositories;
using VellaTix.Sdk.Portable.Services.Implementations;
using VellaTix.Sdk.Portable.Tiles;
using Xunit;

namespace Tests.Portable
{
    /// <summary>
    /// Tiles stored into and read back from the tiles database through the repository, against the
    /// test server.
    /// </summary>
    public class TilesRepositoryTests
    {
        /// <summary>
        /// Adds the tile map, tile serializer settings, tiles and recommendation API services, and
        /// the repository to the standard stack; the recording and continue-watching managers are
        /// default-only fakes.
        /// </summary>
        internal static PortableStack NewStack() => new PortableStack(register: builder =>
        {
            builder.RegisterType<VellaTixTilesMap>().As<ITilesMap>();
            builder.RegisterType<TilesJsonSerializerSettings>().AsSelf();
            builder.RegisterType<TilesApiService>().As<ITilesApiService>();
            builder.RegisterType<RecommendationApiService>().As<IRecommendationApiService>();
            builder.RegisterInstance(Fake<INetworkPvrRecordingsManager>.Create());
            builder.RegisterInstance(Fake<ILocalPvrRecordingsManager>.Create());
            builder.RegisterInstance(Fake<IContinueContentsManager>.Create());
            builder.RegisterType<TilesDtoApiService>().AsSelf();
            builder.RegisterType<TilesDtoRepository>().As<ITilesDtoRepository>();
        });

        [Fact]
        public async Task TilesOfEveryKindAreStoredAndReadBackFromRealm()
        {
            using var stack = NewStack();
            var store = stack.Server.Store;
            // One tile of each kind; programmes are held in a separate list, so both lists are
            // searched, and First throws if a kind is absent.
            var wanted = new[] { "vod", "chn", "prg", "ser", "ssn" }.Select(type => store.Tiles.Concat(store.Programs).First(t => t.Type == type)).ToList();
            var repository = stack.Resolve<ITilesDtoRepository>();

            // The sync gets ids with their types; the lookups below use ids only.
            await repository.SyncTilesAsync(wanted.Select(t => new BaseTileArgs(t.Id, t.Type)).ToList());

            using (var pair = repository.FindTilesFromDb(wanted.Select(t => new BaseTileArgs(t.Id)).ToList()))
            {
                // Results come back in request order; the Id is read dynamically because the DTO
                // kinds share no static type with it.
                Assert.Equal(wanted.Select(t => t.Id), pair.Item.Select(d => ((dynamic)d).Id as string));
                // Each kind is read back as its own DTO type, in the order requested.
                Assert.IsType<VellaTixVodTileDto>(pair.Item[0]);
                Assert.IsType<VellaTixChannelTileDto>(pair.Item[1]);
                Assert.IsType<VellaTixProgramTileDto>(pair.Item[2]);
                Assert.IsType<SeriesTileDto>(pair.Item[3]);
                Assert.IsType<SeasonTileDto>(pair.Item[4]);
            }

            var vod = wanted[0];
            using (var pair = repository.FindTileFromDb(vod.Id))
            {
                var dto = Assert.IsType<VellaTixVodTileDto>(pair.Item);
                Assert.Equal(vod.Codename, dto.Codename);
                Assert.Equal(vod.Title, dto.Title);
                Assert.Equal(vod.Year, dto.Year);
                // The stored fingerprint is the id followed by "-1".
                Assert.Equal($"{vod.Id}-1", dto.Fingerprint);
            }
            // An unknown id yields a null Item rather than an exception.
            using (var pair = repository.FindTileFromDb("vod.does-not-exist"))
                Assert.Null(pair.Item);
        }

        [Fact]
        public async Task AStoredTileIsAskedForAgainOnlyWhenItsFingerprintChanged()
        {
            using var stack = NewStack();
            var vod = stack.Server.Store.Tiles.First(t => t.Type == "vod");
            var repository = stack.Resolve<ITilesDtoRepository>();
            var args = new List<BaseTileArgs> { new BaseTileArgs(vod.Id, vod.Type) };
            await repository.SyncTilesAsync(args);

            // A local title change, made in a write transaction, shows whether a later sync
            // refetches the tile.
            using (var realm = stack.Resolve<ITilesDtoDb>().GetRealm())
                realm.Write(() => realm.Find<VellaTixVodTileDto>(vod.Id).Title = "changed here");

            // Neither a plain sync nor a forced check with the same "-1" fingerprint refetches, so
            // the local title survives.
            await repository.SyncTilesAsync(args);
            await repository.SyncTilesAsync(new List<BaseTileArgs> { new BaseTileArgs(vod.Id, vod.Type, vod.Codename, $"{vod.Id}-1", vod.OriginId) }, forceCheckFingerprint: true);
            using (var pair = repository.FindTileFromDb(vod.Id))
                Assert.Equal("changed here", ((VellaTixVodTileDto)pair.Item).Title);

            // A "-2" fingerprint differs from the stored one, so the tile is fetched again and the
            // server's title returns.
            await repository.SyncTilesAsync(new List<BaseTileArgs> { new BaseTileArgs(vod.Id, vod.Type, vod.Codename, $"{vod.Id}-2", vod.OriginId) }, forceCheckFingerprint: true);
            using (var pair = repository.FindTileFromDb(vod.Id))
                Assert.Equal(vod.Title, ((VellaTixVodTileDto)pair.Item).Title);
        }

        [Fact]
        public async Task SeriesDetailsStoreTheSeriesAndReturnItsEpisodesWhoseWholeTilesTheSyncFetches()
        {
            using var stack = NewStack();
            var series = stack.Server.Store.Tiles.First(t => t.Type == "ser");
            var repository = stack.Resolve<ITilesDtoRepository>();

            // The details call stores the series and returns its episodes.
            var episodes = await repository.GetSeriesDetailsDtoAsync(series.Id);

            // Episodes are expected season by season, in the store's order.
            var expected = series.Children.SelectMany(s => s.Children).Select(e => e.Id).ToList();
            Assert.Equal(expected, episodes.Select(e => e.Id));
            using (var pair = repository.FindTileFromDb(series.Id))
                Assert.Equal(series.Codename, Assert.IsType<SeriesTileDto>(pair.Item).Codename);
            // The details' episodes are short (no stream, media files or purchase options): not stored as tiles.
            using (var pair = repository.FindTilesFromDb(episodes))
                Assert.Empty(pair.Item);

            // Recommendations for the series must not include the series itself.
            var recommended = await repository.DownloadRecommendationTileIdsAsync(series.Id, null);
            Assert.NotEmpty(recommended);
            Assert.DoesNotContain(recommended, r => r.Id == series.Id);
        }
    }
}
