// The home as anna sees it once logged in (the host from the start, the server stand-in): her
// recordings row, her list's see-all page and a programme's page opened from Now on TV.
using System;
using System.Linq;
using Server;
using Tests.Start;
using Xunit;

namespace Tests.Home
{
    public class HomeSignedInTests
    {
        [Fact]
        public void AnnaSeesHerRecordingsRowHerListsSeeAllAndAProgrammeWithoutTheFavouriteToggle()
        {
            string recorded = null, scheduled = null;
            // [16] is Now on TV's first programme, [47] the header of "My list" (its see-all).
            var screens = StartTests.RunHost(StartTests.LogInAsAnna + "wait My recordings\ntap 16\nwait SHARE\nback\nwait My recordings\ntap 47\nwait SectionContentPage\nwait News 24\nquit\n", data: store =>
            {
                var news = store.Programs.Where(p => p.Channel.Codename == "news24").ToList();
                var past = news.Last(p => p.Stop < store.Now);
                var future = news.First(p => p.Start > store.Now.AddHours(1));
                (recorded, scheduled) = (past.Title, future.Title);
                var anna = store.Users.Single(u => u.Login == "anna@example.com");
                anna.Recordings.Add(new Recording { RecordingId = store.NextId(), Program = past });
                anna.Recordings.Add(new Recording { RecordingId = store.NextId(), Program = future });
            });

            var home = screens.Substring(screens.IndexOf("My recordings", StringComparison.Ordinal));
            var row = home.Substring(0, home.IndexOf("Channels", StringComparison.Ordinal));
            Assert.Contains(recorded, row);
            Assert.Contains(scheduled, row);
            // A programme can't be a favourite: LIKE IT comes right after its times, with no favourite toggle before it (it threw on a programme).
            var programme = screens.Substring(screens.IndexOf("> tap 16", StringComparison.Ordinal));
            Assert.Contains("=== AssetPortraitPage ===", programme);
            Assert.Matches(@"\d\d:\d\d - \d\d:\d\d\n\[\d+\] . · LIKE IT", programme);
            var list = screens.Substring(screens.IndexOf("> tap 47", StringComparison.Ordinal));
            Assert.Contains("=== My list · SectionContentPage ===\ntoolbar: [1] Xamarin.Forms.FontImageSource\n  [2] Sea Stories\n  [3] News 24", list);
        }
    }
}
