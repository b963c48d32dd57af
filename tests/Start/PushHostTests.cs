using Tests.Player;
using Xunit;

namespace Tests.Start
{
    /// <summary>
    /// Push notifications run from Alrito Play's start in the host: after anna signs in,
    /// a notification arrives through the OneSignal stand-in and is tapped; the app shows it as a message.
    /// </summary>
    public class PushHostTests
    {
        [Fact]
        public void APushTappedAfterLogIn_ShowsItsMessage()
        {
            var screens = StartTests.RunHost(PlayerHostTests.Catalogue + "push New episode\nwait New episode\nquit\n");

            Assert.Contains("=== popup UserMessagePopupPage ===\nNew episode\n", PlayerHostTests.After(screens, "push New episode"));
        }
    }
}
