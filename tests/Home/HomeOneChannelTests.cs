// D4, the one-channel home, as the README command runs it with the stand-in's one-channel data set:
// the first tab is the one-channel page (OneChannelPageController over the TV guide service), which
// shows the first channel's programme on air and its programmes of the day.
using System;
using System.Linq;
using Server;
using Xunit;

namespace Tests.Home
{
    public class HomeOneChannelTests
    {
        [Fact]
        public void D4_TheOneChannelHomeShowsTheFirstChannelsProgrammeNowAndItsDay()
        {
            using var server = ServerHost.Start(0);
            server.Store.Use("one-channel");
            var store = server.Store;
            var channel = store.Channels.OrderBy(c => c.OrderNumber).First();
            var now = store.Now;
            var today = new DateTimeOffset(now.LocalDateTime.Date);
            var day = store.Programs.Where(p => p.Channel == channel && p.Start < today.AddDays(1) && p.Stop > today).OrderBy(p => p.Start).ToList();
            var onAir = day.Single(p => p.Start <= now && now < p.Stop);
            string Row(Tile p) => $"{p.Start.ToLocalTime():HH:mm} · {p.Title}";

            var screens = HomeHost.Run(server, $"wait {Row(day.Last())}\nquit\n");
            var page = screens.Substring(Math.Max(0, screens.LastIndexOf("=== ", StringComparison.Ordinal)));

            Assert.StartsWith("=== OneChannelPortraitPage ===\ntabs: [1] OneChannelPortraitPage * | [2] TvGuideByHoursPage", page);
            // The header: the programme on air, its start and title.
            Assert.Contains($"Now\n{onAir.Start.ToLocalTime():HH:mm}\n", page);
            Assert.Contains($"\n{onAir.Title}\n", page.Substring(0, page.IndexOf(Row(day.First()), StringComparison.Ordinal)));
            // The day's programmes of the channel, in their order.
            var rows = day.Select(p => page.IndexOf(Row(p), StringComparison.Ordinal)).ToList();
            Assert.All(rows, i => Assert.True(i > 0));
            Assert.Equal(rows.OrderBy(i => i), rows);
        }
    }
}
