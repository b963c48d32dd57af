// The programme guide connector (029 EpgTileApiConnector) over the real EpgTile API client and
// HTTP core, against the server stand-in. Full tiles come from a fake tiles connector that builds
// the data models from the stand-in's store (the real one maps through the app's mapper profiles).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Autofac;
using VellaTix.Sdk.Abstractions.DataModels;
using VellaTix.Sdk.Abstractions.Services;
using VellaTix.Sdk.Abstractions.Tiles;
using Xunit;

namespace Tests.Portable
{
    /// <summary>
    /// Tests of the programme-guide connector, resolved from a PortableStack whose
    /// ITilesApiConnector is swapped for a fake that builds data models straight from the test
    /// server's store.
    /// </summary>
    public class EpgTests
    {
        /// <summary>
        /// Builds a stack whose tiles connector is a Fake that answers only GetTilesAsync; every
        /// other member of that interface returns defaults.
        /// </summary>
        private static PortableStack NewStack()
        {
            // The variable is declared before it is assigned so the lambda below can capture it;
            // the lambda runs only when the connector asks for tiles, after the constructor has
            // returned and Server is set.
            PortableStack stack = null;
            stack = new PortableStack(register: builder => builder.RegisterInstance(Fake<ITilesApiConnector>.Create(new Dictionary<string, Func<object[], object>>
            {
                ["GetTilesAsync"] = a => Task.FromResult<IList<BaseTileDataModel>>(((IEnumerable<TileIdTypePair>)a[0]).Select(p =>
                {
                    // Only the Id of each TileIdTypePair is used; the type comes from the stored
                    // tile.
                    var tile = stack.Server.Store.Find(p.Id);
                    // "chn" tiles become ChannelDataModel and every other type becomes a
                    // ProgramDataModel, which carries the Start and Stop that the windowed queries
                    // are checked against.
                    BaseTileDataModel model = tile.Type == "chn"
                        ? new ChannelDataModel { Title = tile.Title }
                        : new ProgramDataModel { Title = tile.Title, Start = tile.Start, Stop = tile.Stop };
                    // These fields belong to BaseTileDataModel, so they are set once after the
                    // branch for both model kinds.
                    model.Id = tile.Id; model.Type = tile.Type; model.Codename = tile.Codename; model.OriginEntityId = tile.OriginId;
                    return model;
                }).ToList()),
            })));
            return stack;
        }

        [Fact]
        public async Task ChannelsComeInTheServersOrderAndAreKeptUntilReloaded()
        {
            using var stack = NewStack();
            // The connector is registered as a single instance, so repeated calls in this test
            // share its cached channels.
            var connector = stack.Resolve<IEpgTileApiConnector>();

            var channels = await connector.GetChannelsAsync<ChannelDataModel>(true);
            // The expected order is the store's channels sorted by OrderNumber, not the store's
            // list order.
            Assert.Equal(stack.Server.Store.Channels.OrderBy(c => c.OrderNumber).Select(c => c.Codename), channels.Select(c => c.Codename));
            Assert.All(channels, c => Assert.False(string.IsNullOrEmpty(c.Title)));

            // The same object on a second call shows the list is cached; forceReload must yield
            // new objects.
            Assert.Same(channels[0], (await connector.GetChannelsAsync<ChannelDataModel>(true))[0]);
            Assert.NotSame(channels[0], (await connector.GetChannelsAsync<ChannelDataModel>(true, null, forceReload: true))[0]);

            // The base channel data must list the same ids in the same order as the cached
            // channels.
            var baseData = await connector.GetBaseChannelsData(null, false);
            Assert.Equal(channels.Select(c => c.Id), baseData.Select(c => c.Id));
        }

        [Fact]
        public async Task NextProgrammesAreTheOneOnAirAndTheOneAfter()
        {
            using var stack = NewStack();
            var connector = stack.Resolve<IEpgTileApiConnector>();
            var codenames = stack.Server.Store.Channels.Take(3).Select(c => c.Codename).ToList();

            var next = await connector.GetNextProgramsForChannelsAsync<ProgramDataModel>(codenames);
            // On air means start-inclusive and stop-exclusive: a programme running 18:00–19:00 is
            // on air at 18:00 but not at 19:00.
            var now = DateTimeOffset.Now;
            foreach (var codename in codenames)
            {
                var programs = next[codename].ToList();
                Assert.Equal(2, programs.Count);
                Assert.True(programs[0].Start <= now && now < programs[0].Stop);
                // The second programme may start after a gap, not necessarily exactly at the first
                // one's stop.
                Assert.True(programs[1].Start >= programs[0].Stop);
                Assert.All(programs, p => Assert.Equal(codename, p.ChannelCodename));
            }
        }

        [Fact]
        public async Task AWindowOfADayGivesTheProgrammesOverlappingItAndCatchupsOnlyEndedOnes()
        {
            using var stack = NewStack();
            var connector = stack.Resolve<IEpgTileApiConnector>();
            var channel = stack.Server.Store.Channels[0];
            var today = DateTimeOffset.Now;
            // from is 18:00 on today's local date with today's offset and to is 20:00; these match
            // the day and hour offsets passed to the connector below, so both sides use the same
            // window.
            var from = new DateTimeOffset(today.Date, today.Offset) + TimeSpan.FromHours(18);
            var to = from + TimeSpan.FromHours(2);

            var window = (await connector.GetProgramsByChannelsAsync(today, TimeSpan.FromHours(18), TimeSpan.FromHours(20), new[] { channel.Codename }))[channel.Codename].ToList();
            // Overlap rule: a programme counts if it ends after from and starts before to, so
            // 17:30–18:30 is included and 20:00–21:00 is not.
            var expected = stack.Server.Store.Programs.Where(p => p.Channel == channel && p.Stop > from && p.Start < to).Select(p => p.Id).ToList();
            Assert.NotEmpty(expected);
            // Both sides are sorted, so only membership is compared, not the returned order.
            Assert.Equal(expected.OrderBy(x => x), window.Select(p => p.Id).OrderBy(x => x));
            Assert.All(window, p => Assert.True(p.Stop > from && p.Start < to));

            // A whole day limited to 3 must give exactly 3, so the channel needs at least 3
            // programmes that day.
            var limited = await connector.GetProgramsByChannelsWithLimitAsync(today, TimeSpan.Zero, TimeSpan.FromDays(1), new[] { channel.Codename }, 3);
            Assert.Equal(3, limited[channel.Codename].Count());

            var yesterday = today.AddDays(-1);
            // The window starts at yesterday's start and runs two days, covering yesterday and
            // today, newest first, at most 4.
            var catchups = (await connector.GetCatchupsByChannelAsync(yesterday, TimeSpan.Zero, TimeSpan.FromDays(2), new[] { channel.Codename }, sortDesc: true, programsLimit: 4))[channel.Codename].ToList();
            Assert.Equal(4, catchups.Count);
            // Catch-ups are only programmes that have already ended.
            Assert.All(catchups, p => Assert.True(p.Stop <= DateTimeOffset.Now));
            Assert.Equal(catchups.OrderByDescending(p => p.Start).Select(p => p.Id), catchups.Select(p => p.Id));
        }

        [Fact]
        public async Task NowOnTvHasEveryChannelWithItsProgrammeOnAirFirst()
        {
            using var stack = NewStack();
            // Signs in first so the call goes out with the token the stack's token manager holds.
            stack.LogIn();
            var connector = stack.Resolve<IEpgTileApiConnector>();

            var nowOnTv = await connector.GetNowOnTvTilesAsync();
            // Every channel appears, in the store's list order.
            Assert.Equal(stack.Server.Store.Channels.Select(c => c.Codename), nowOnTv.Select(c => c.Codename));
            var now = DateTimeOffset.Now;
            Assert.All(nowOnTv, c =>
            {
                // One or two programmes: the one on air, and possibly the one after it.
                Assert.InRange(c.Programs.Count, 1, 2);
                Assert.True(c.Programs[0].Start <= now && now < c.Programs[0].Stop);
                Assert.All(c.Programs, p => Assert.Equal(c.Codename, p.ChannelCodename));
            });

            var days = await connector.GetAvailableDaysAsync();
            // The available days must span exactly the store's EPG range.
            Assert.Equal(stack.Server.Store.EpgFrom, days.From);
            Assert.Equal(stack.Server.Store.EpgTo, days.To);
        }
    }
}
