/*
 * Builds AlritoStartActions from fakes in which only navigation, the user's login state and the
 * SDK configuration carry behaviour. It runs ResetNavigationAsync once and checks that exactly one
 * page was navigated to and that the navigation stack was cleared once. The single data row covers
 * an allowed device, a logged-in user, the landing page on and the login screen on start on, and
 * expects TabbedHome.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Alrito.Play.XF.AppStart;
using Dordenor.Sdk.Abstractions.Data;
using Tests.Portable;
using VellaTix.Sdk.Portable.Data;
using VellaTix.Sdk.XF.Services;
using Xunit;
using DordenorServices = Dordenor.Sdk.Abstractions.Services;
using VellaTixServices = VellaTix.Sdk.Abstractions.Services;

namespace Tests.App
{
    /// <summary>
    /// Alrito Play's start actions choose the first page: a logged-in user gets the tabbed home even
    /// with the landing page and the login screen on start (the other pages: the start's host tests).
    /// </summary>
    [Collection("Android device")]
    public class AlritoStartActionsTests
    {
        public AlritoStartActionsTests()
        {
            Tests.Droid.AndroidDevice.Start();
        }

        [Theory]
        [InlineData(true, true, true, true, "TabbedHome")]
        public async Task FirstPageFollowsDeviceUserAndConfiguration(bool deviceAllowed, bool loggedIn, bool landingEnabled, bool loginOnStart, string expectedPage)
        {
            var navigatedTo = new List<object>();
            var clears = 0;
            // NavigateToAsync records its first argument, the page, and returns a completed task
            // so the awaiting start actions go on. ClearNavigationStack only counts.
            var pages = Fake<INavigationPages>.Create(new Dictionary<string, Func<object[], object>>
            {
                ["NavigateToAsync"] = a => { navigatedTo.Add(a[0]); return Task.CompletedTask; },
                ["ClearNavigationStack"] = a => { clears++; return null; },
            });
            // Only the NavigationPages getter is answered, so the start actions reach both
            // recorded calls through it.
            var navigation = Fake<INavigationService>.Create(new Dictionary<string, Func<object[], object>> { ["get_NavigationPages"] = a => pages });
            var configuration = new TalladexSdkConfiguration { IsLandingPageEnabled = landingEnabled, LoginScreenOnStartEnabled = loginOnStart };
            var startActions = new AlritoStartActions(
                Fake<DordenorServices.IAppUpdateService>.Create(),
                Fake<DordenorServices.IConnectionStateManager>.Create(),
                navigation,
                Fake<DordenorServices.IServiceModeService>.Create(),
                Fake<DordenorServices.IAppDataContainer<DordenorSdkAppData>>.Create(),
                Fake<VellaTixServices.IUserManager>.Create(new Dictionary<string, Func<object[], object>> { ["get_IsLoggedIn"] = a => loggedIn }),
                Fake<VellaTixServices.IStartupPagesManager>.Create(),
                Fake<VellaTixServices.IConfigurationContainer<TalladexSdkConfiguration>>.Create(new Dictionary<string, Func<object[], object>> { ["get_Configuration"] = a => configuration }))
            {
                // IsDeviceAllowed is a settable property rather than a constructor argument, so it
                // is set here before the reset reads it.
                IsDeviceAllowed = deviceAllowed
            };

            await startActions.ResetNavigationAsync();

            // Assert.Single fails if the reset navigates more than once, for example to the
            // landing page and then to the home page.
            Assert.Equal(expectedPage, Assert.Single(navigatedTo));
            // A single clear shows that the stack was reset once for the chosen page.
            Assert.Equal(1, clears);
        }
    }
}
