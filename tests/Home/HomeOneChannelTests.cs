// The one-channel home, as the README command runs it with the stand-in's one-channel data set:
// the first tab is the one-channel page (OneChannelPageController over the TV guide service), which
// shows the first channel's programme on air and its programmes of the day, and of a day picked.
using System;
using System.Collections.Generic;
using System.Linq;
using Server;
using Xunit;

namespace Tests.Home
{
    public class HomeOneChannelTests
    {
        [Fact]
        public void TheOneChannelHomeShowsTheFirstChannelsProgrammeNowAndItsDay()
        {
            using var server = ServerHost.Start(0);
            server.Store.Use("one-channel");
            var store = server.Store;
            var channel = store.Channels.OrderBy(c => c.OrderNumber).First();
            var now = store.Now;
            var today = new DateTimeOffset(now.LocalDateTime.Date);
            List<Tile> Day(DateTimeOffset d) => store.Programs.Where(p => p.Channel == channel && p.Start < d.AddDays(1) && p.Stop > d).OrderBy(p => p.Start).ToList();
            var day = Day(today);
            var later = Day(today.AddDays(2));
            // The guide's days: from the stand-in's first EPG day to the day before its end.
            var first = store.EpgFrom.LocalDateTime.Date;
            var last = store.EpgTo.LocalDateTime.Date.AddDays(-1);
            var lastDay = Day(new DateTimeOffset(last));
            var onAir = day.Single(p => p.Start <= now && now < p.Stop);
            string Row(Tile p) => $"{p.Start.ToLocalTime():HH:mm} · {p.Title}";

            // [6] is the day picker: a day of the guide, then (the harmless mistake) a day the guide has no programmes for.
            var laterDate = today.AddDays(2).ToString("yyyy-MM-dd");
            var screens = HomeHost.Run(server, $"wait {Row(day.Last())}\ntype 6 {laterDate}\nwait {Row(later.Last())}\ntype 6 2099-01-01\nwait {Row(lastDay.Last())}\nquit\n");
            var page = screens.Substring(0, screens.IndexOf("> type 6", StringComparison.Ordinal));
            page = page.Substring(Math.Max(0, page.LastIndexOf("=== ", StringComparison.Ordinal)));

            Assert.StartsWith("=== OneChannelPortraitPage ===\ntabs: [1] OneChannelPortraitPage * | [2] TvGuideByHoursPage", page);
            // The header: the programme on air, its start and title.
            Assert.Contains($"Now\n{onAir.Start.ToLocalTime():HH:mm}\n", page);
            Assert.Contains($"\n{onAir.Title}\n", page.Substring(0, page.IndexOf(Row(day.First()), StringComparison.Ordinal)));
            // The day's programmes of the channel, in their order.
            var rows = day.Select(p => page.IndexOf(Row(p), StringComparison.Ordinal)).ToList();
            Assert.All(rows, i => Assert.True(i > 0));
            Assert.Equal(rows.OrderBy(i => i), rows);
            // The day picked shows that day's programmes; the picker holds the guide's days, so a day past them is its last.
            Assert.Contains(Row(later.First()), HomeHost.After(screens, $"type 6 {laterDate}"));
            var past = HomeHost.After(screens, "type 6 2099-01-01");
            Assert.Contains($"[6] date {last:yyyy-MM-dd} ({first:yyyy-MM-dd} to {last:yyyy-MM-dd})", past);
            Assert.Contains(Row(lastDay.First()), past);
        }
    }
}
