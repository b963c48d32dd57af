// The recording jobs as the host runs them from the home: a signed-in user records the programme
// airing now on the first channel from its asset page and stops the recording again; past the
// stand-in's quota (quota_insufficient) the code's not-enough-space dialog shows, and its
// "My recordings" button opens the recordings page: the recording with the quota left, cancelled
// from its asset page.
using System;
using System.Linq;
using Tests.Start;
using Xunit;

namespace Tests.Titles
{
    public class RecordingsJobsTests
    {
        const string LogIn = Tests.Start.StartTests.LogInAsAnna;

        [Fact]
        public void ASignedInUserRecordsTheProgrammeOnNowAndStopsTheRecording()
        {
            var screens = StartTests.RunHost(LogIn + "tap 15\nwait RECORD\ntap 8\nwait STOP RECORDING\ntap 8\nwait stopped\nquit\n");

            var page = screens.Substring(screens.LastIndexOf("> tap 15", StringComparison.Ordinal));
            Assert.Contains("button \"RECORD\"", page);
            Assert.Contains("The programme is set to record.", page);
            Assert.Contains("button \"STOP RECORDING\"", page);
            Assert.Contains("The recording was stopped.", page);
        }

        [Fact]
        public void ARecordingPastTheQuotaIsRefused()
        {
            var screens = StartTests.RunHost(LogIn + "tap 15\nwait RECORD\ntap 8\nwait Not enough space\nquit\n", data: s => s.Data["QuotaSeconds"] = 60);

            var page = screens.Substring(screens.LastIndexOf("> tap 8", StringComparison.Ordinal));
            Assert.Contains("There is not enough space for the recording. Delete old recordings to make space.", page);
            Assert.Contains("button \"My recordings\"", page);
        }

        [Fact]
        public void TheQuotaDialogOpensTheRecordingsPageWhereARecordingIsCancelled()
        {
            string title = null;
            var screens = StartTests.RunHost(LogIn + "tap 15\nwait RECORD\ntap 8\nwait STOP RECORDING\nback\nwait My list\ntap 19\nwait RECORD\ntap 8\nwait Not enough space\n"
                + "tap 11\nwait time left\ntap 5\nwait STOP RECORDING\ntap 8\nwait \"RECORD\"\nback\nwait in your package\nquit\n", data: s =>
            {
                // Room for the first channel's programme on air and one minute more.
                var onAir = s.Programs.First(p => p.Channel == s.Channels[0] && p.Start <= s.Now && p.Stop > s.Now);
                title = onAir.Title;
                s.Data["QuotaSeconds"] = onAir.DurationSeconds + 60;
            });

            var list = screens.Substring(screens.LastIndexOf("> tap 11", StringComparison.Ordinal));
            Assert.Contains("My recordings · NetworkRecordingsPage", list);
            Assert.Contains("[4] 1 · min · Recording time left", list);
            Assert.Contains("[5] " + title, list);
            var cancelled = screens.Substring(screens.LastIndexOf("> back", StringComparison.Ordinal));
            Assert.DoesNotContain(title, cancelled);
        }
    }
}
