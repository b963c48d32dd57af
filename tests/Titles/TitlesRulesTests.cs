// Rules the title jobs rest on: search grouping and its more-than-12 rule, and who may record a programme.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Autofac;
using Tests.Portable;
using VellaTix.Sdk.Abstractions.Contracts.Messages;
using VellaTix.Sdk.Abstractions.Infrastructure;
using VellaTix.Sdk.Abstractions.LiveData;
using VellaTix.Sdk.Abstractions.Services;
using VellaTix.Sdk.Portable.Data;
using VellaTix.Sdk.Portable.Repositories.LiveData;
using VellaTix.Sdk.Portable.Services.Implementations;
using VellaTix.Sdk.XF.Commands;
using Xunit;
using Answers = System.Collections.Generic.Dictionary<string, System.Func<object[], object>>;

namespace Tests.Titles
{
    public class TitlesRulesTests
    {
        /// <summary>
        /// The fake container's Configuration getter returns the very instance passed in, so a test
        /// that changes that instance later (as the permission test does with IsNetworkPvrEnabled)
        /// changes what the service reads on its next call.
        /// </summary>
        private static IConfigurationContainer<TalladexSdkConfiguration> Configuration(TalladexSdkConfiguration configuration) =>
            Fake<IConfigurationContainer<TalladexSdkConfiguration>>.Create(new Answers { ["get_Configuration"] = _ => configuration });

        [Fact]
        public async Task SearchGroupsByKindAndStoresAtMostTwelveOfEachGroup()
        {
            // Every tile argument the search service hands to SyncAssetsAsync is collected here,
            // so the test can count how many tiles were stored.
            var synced = new List<BaseTileArgs>();
            // Real SearchApiService and SearchService are resolved against a default
            // configuration, with only the live-data repository faked to capture the synced tiles.
            using var stack = new PortableStack(register: builder =>
            {
                builder.RegisterType<SearchApiService>().As<ISearchApiService>();
                builder.RegisterInstance(Configuration(new TalladexSdkConfiguration()));
                builder.RegisterInstance(Fake<ILiveDataRepository>.Create(new Answers
                {
                    ["SyncAssetsAsync"] = a => { synced.AddRange((IEnumerable<BaseTileArgs>)a[0]); return Task.CompletedTask; },
                }));
                builder.RegisterType<SearchService>().As<ISearchService>();
            });
            var search = stack.Resolve<ISearchService>();

            var news = await search.SearchAsync("news");
            var groups = news.SearchGroups.ToDictionary(g => g.GroupCodename, g => g.Tiles.Count);
            Assert.Equal(1, groups["channels"]);
            // The programme group must exceed twelve so the cap is actually exercised; the failure
            // message prints every group and its count.
            Assert.True(groups["prg"] > 12, string.Join(",", groups));
            // Each group stores at most twelve tiles: if "news" gave one channel and fifteen
            // programmes and nothing else, the synced count would be 1 + 12 = 13.
            Assert.Equal(groups.Values.Sum(n => Math.Min(n, 12)), synced.Count);

            var words = await search.SearchAsync("lights harbour");
            // A query of two words must still find series ser.201 in the "ser" group.
            Assert.Contains(words.SearchGroups.Single(g => g.GroupCodename == "ser").Tiles, t => t.Id == "ser.201");

            // A query with no matches yields no groups at all rather than empty groups.
            Assert.Empty((await search.SearchAsync("xyzzy")).SearchGroups);
        }

        [Fact]
        public void AGroupsFullListOpensOnlyPastTwelveResults()
        {
            // The command is built with a null argument; CanExecute here depends only on how many
            // tiles the carousel holds.
            var command = new GoToSearchConcreteResultPageCommand(null);
            var twelve = new SearchCarouselLiveData();
            foreach (var i in Enumerable.Range(1, 12)) twelve.TilesArgs.Add($"prg.{i}");
            var thirteen = new SearchCarouselLiveData();
            foreach (var i in Enumerable.Range(1, 13)) thirteen.TilesArgs.Add($"prg.{i}");

            // With exactly twelve tiles there is no full list to open; the thirteenth tile makes
            // one available.
            Assert.False(command.CanExecute(twelve));
            Assert.True(command.CanExecute(thirteen));
        }

        [Fact]
        public void ASignedInUserMayRecordAComingProgrammeOfARecordableChannelOnly()
        {
            var now = DateTimeOffset.Now;
            var loggedIn = true;
            var configuration = new TalladexSdkConfiguration { IsNetworkPvrEnabled = true };
            var permissions = new RecordingPermissionService(Configuration(configuration),
                Fake<IUserManager>.Create(new Answers { ["get_IsLoggedIn"] = _ => loggedIn }),
                Fake<IServerTime>.Create(new Answers { ["get_Now"] = _ => now }));
            // Three assets cover the cases: recordable and still to come, recordable but already
            // ended, and coming on a channel without network recording.
            var coming = new AssetLiveData { IsNpvrEnabled = true, IsSeriesRecordingEnabled = true, Start = now.AddHours(1), Stop = now.AddHours(2) };
            var ended = new AssetLiveData { IsNpvrEnabled = true, IsSeriesRecordingEnabled = true, Start = now.AddHours(-2), Stop = now.AddHours(-1) };
            var notRecordable = new AssetLiveData { IsNpvrEnabled = false, Start = now.AddHours(1), Stop = now.AddHours(2) };

            Assert.True(permissions.CheckNetworkPvrPermission(coming, null, null));
            Assert.True(permissions.CheckSeriesNetworkPvrPermission(coming, null, null));
            Assert.False(permissions.CheckNetworkPvrPermission(ended, null, null));
            Assert.False(permissions.CheckNetworkPvrPermission(notRecordable, null, null));
            // Local recording is refused even for the coming programme that network recording
            // allows.
            Assert.False(permissions.CheckLocalPvrPermission(coming));

            // The fake's IsLoggedIn answer reads this captured variable on every call, so flipping
            // it signs the user out for the next check.
            loggedIn = false;
            Assert.False(permissions.CheckNetworkPvrPermission(coming, null, null));
            loggedIn = true;
            // With network recording switched off in the shared configuration, series recording is
            // refused even for a coming, recordable programme.
            configuration.IsNetworkPvrEnabled = false;
            Assert.False(permissions.CheckSeriesNetworkPvrPermission(coming, null, null));
        }

        [Fact]
        public void ASearchResultThatIsATitleGetsATileLayout()
        {
            var selector = new VellaTix.Sdk.XF.Tiles.SearchTemplateSelector();

            // Both programme and video-on-demand titles must get a non-null keyed template.
            Assert.NotNull(selector.OnSelectKeyedTemplate(new AssetLiveData { Type = "prg" }).Value);
            Assert.NotNull(selector.OnSelectKeyedTemplate(new AssetLiveData { Type = "vod" }).Value);
        }
    }
}
