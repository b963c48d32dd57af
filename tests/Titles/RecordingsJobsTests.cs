// The recording jobs as the host runs them from the home: a signed-in user records the programme
// airing now on the first channel from its asset page, stops the recording again and records its series, which one of
// its recordings (the home's My recordings) cancels; past the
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

        /// <summary>The series: the stand-in records every airing, so the airing on now shows its recording too.</summary>
        [Fact]
        public void ASignedInUserRecordsTheProgrammeOnNowStopsTheRecordingAndRecordsItsSeries()
        {
            var screens = StartTests.RunHost(LogIn + "tap 15\nwait RECORD\ntap 6\nwait STOP RECORDING\ntap 6\nwait stopped\ntap 7\nwait CANCEL SERIES\n"
                + "back\nwait My recordings\ntap 51\nwait time left\ntap 6\nwait CANCEL SERIES\ntap 6\nwait RECORD SERIES\nback\nwait No planned\nquit\n");

            var page = screens.Substring(screens.LastIndexOf("> tap 15", StringComparison.Ordinal));
            Assert.Contains("button \"RECORD\"", page);
            Assert.Contains("The programme is set to record.", page);
            Assert.Contains("button \"STOP RECORDING\"", page);
            Assert.Contains("The recording was stopped.", page);
            var series = screens.Substring(screens.LastIndexOf("> tap 7", StringComparison.Ordinal));
            Assert.Contains("button \"STOP RECORDING\"", series);
            Assert.Contains("button \"CANCEL SERIES RECORDING\"", series);
            // The series cancelled from a recording's page (My recordings) turns both buttons back to record.
            var cancelled = screens.Substring(screens.LastIndexOf("> tap 6", StringComparison.Ordinal));
            Assert.Contains("The series recording was cancelled.", cancelled);
            Assert.Contains("button \"RECORD\"\n[6] button \"RECORD SERIES\"", cancelled);
            // My recordings opened from the home's row keeps its scheduled filter: the list, empty now, says no recordings are planned.
            Assert.Contains("No planned recordings", screens.Substring(screens.LastIndexOf("> back", StringComparison.Ordinal)));
        }

        [Fact]
        public void TheQuotaDialogOpensTheRecordingsPageWhereARecordingIsCancelled()
        {
            string title = null;
            var screens = StartTests.RunHost(LogIn + "tap 15\nwait RECORD\ntap 6\nwait STOP RECORDING\nback\nwait My list\ntap 19\nwait RECORD\ntap 6\nwait Not enough space\n"
                + "tap 9\nwait time left\ntap 5\nwait STOP RECORDING\ntap 6\nwait \"RECORD\"\nback\nwait No recordings\nquit\n", data: s =>
            {
                // Room for the first channel's programme on air and one minute more.
                var onAir = s.Programs.First(p => p.Channel == s.Channels[0] && p.Start <= s.Now && p.Stop > s.Now);
                title = onAir.Title;
                s.Data["QuotaSeconds"] = onAir.DurationSeconds + 60;
            });

            Assert.Contains("There is not enough space for the recording. Delete old recordings to make space.", screens);
            var list = screens.Substring(screens.LastIndexOf("> tap 9", StringComparison.Ordinal));
            Assert.Contains("My recordings · NetworkRecordingsPage", list);
            Assert.Contains("[4] 1 · min · Recording time left", list);
            Assert.Contains("[5] " + title, list);
            // The stop turns the page's button back to record (the recording's asset no longer takes the stopped recording's state).
            Assert.Contains("button \"RECORD\"", screens.Substring(screens.LastIndexOf("> tap 6", StringComparison.Ordinal)));
            var cancelled = screens.Substring(screens.LastIndexOf("> back", StringComparison.Ordinal));
            Assert.DoesNotContain(title, cancelled);
            // Anna's package holds network recording: the empty list says so, not that recordings are not in it.
            Assert.Contains("Record programmes in Alrito Play to watch them later.", cancelled);
        }
    }
}
