using System;
using System.Collections.Generic;
using System.Linq;
using System.Reactive.Linq;
using System.Reactive.Threading.Tasks;
using System.Threading.Tasks;
using Autofac;
using Tests.Portable;
using VellaTix.Sdk.Abstractions.LiveData;
using VellaTix.Sdk.Abstractions.Services;
using VellaTix.Sdk.Portable.Data;
using VellaTix.Sdk.Portable.Services.Implementations;
using VellaTix.Sdk.XF.Controllers;
using VellaTix.Sdk.XF.Infrastructure;
using VellaTix.Sdk.XF.Services;
using VellaTix.Sdk.XF.Tiles.Models;
using Xamarin.Forms.Platform.Android;
using Xunit;

namespace Tests.Account
{
    /// <summary>
    /// The settings' parental control rows for Anna, signed in on the server stand-in with an age limit
    /// of 16: the parental control manager reads it from her attributes, the rows show it, and where the
    /// configuration lets parental control be edited, the switch changes it on the server. The locked
    /// channels' popup can save again after a save that failed.
    /// </summary>
    [Collection("Android device")]
    public class ParentalControlTests
    {
        /// <summary>
        /// This timeout bounds both the wait for the server's change and the wait for the UI loop
        /// to go idle, so a lost event fails the test instead of hanging it.
        /// </summary>
        private static readonly TimeSpan Timeout = TimeSpan.FromSeconds(10);

        /// <summary>
        /// xUnit builds a new instance for each test, so the device is started before every test.
        /// Tests in the "Android device" collection do not run in parallel.
        /// </summary>
        public ParentalControlTests() => Tests.Droid.AndroidDevice.Start();

        private sealed class SignedIn : IDisposable
        {
            /// <summary>
            /// With `SingleInstance`, every resolve in the stack gives the one manager whose state
            /// these tests read and change.
            /// </summary>
            public readonly PortableStack Stack = new PortableStack(register: b =>
            {
                b.RegisterType<BelberelUserApiService>().As<IBelberelUserApiService>();
                b.RegisterType<ParentalControlManager>().As<IParentalControlManager>().SingleInstance();
            });
            public readonly IParentalControlManager Manager;
            public readonly SettingsController Controller;

            public SignedIn()
            {
                Stack.LogIn();
                Manager = Stack.Resolve<IParentalControlManager>();
                // A constructor cannot await, so the attribute read and the controller's
                // `OnAppearingAsync` are waited on synchronously. The read must succeed before the
                // controller is built, so the rows start from the user's age limit.
                Assert.True(Manager.GetAgeLimitAttributeAsync().Result);
                // With editing enabled, the switch writes to the server. The `Format` fake joins
                // its key and arguments with spaces: a value of 16 gives "sdk.ageLimitValue {
                // AgeLimit = 16 }".
                var configuration = new TalladexSdkConfiguration { IsParentalControlEditEnabled = true };
                Controller = new SettingsController(
                    Fake<INavigationService>.Create(),
                    Fake<IUserManager>.Create(new Dictionary<string, Func<object[], object>> { ["get_IsLoggedIn"] = _ => true }),
                    Fake<IStringsService>.Create(new Dictionary<string, Func<object[], object>> { ["Format"] = a => string.Join(" ", a) }),
                    Fake<IConfigurationContainer<TalladexSdkConfiguration>>.Create(new Dictionary<string, Func<object[], object>> { ["get_Configuration"] = _ => configuration }),
                    Fake<ILogoutCallbackService>.Create(),
                    Fake<IMasterDetailPageiOSService>.Create(),
                    new VellaTix.Sdk.Abstractions.Data.AppSettings(),
                    Array.Empty<ICustomSettingsService>(),
                    Fake<IRatingService>.Create(),
                    Manager);
                Controller.OnAppearingAsync().Wait();
            }

            /// <summary>
            /// `Single` throws if the row is missing or appears twice.
            /// </summary>
            public SettingsCellModel Row(SettingsCellName name) => Controller.Model.SettingsItems.Single(r => r.SettingsCellName == name);

            /// <summary>
            /// This is null once the switch has cleared the limit, as the first test checks.
            /// </summary>
            public int? ServersAgeLimit => (int?)Stack.Server.Store.FindUser("anna@example.com").Attributes["User_ParentalControlMaxAge"];

            /// <summary>As the row's switch does: its value follows the finger, then its toggled command runs.</summary>
            public void Toggle(bool isOn)
            {
                var toggle = Row(SettingsCellName.ParentalControl);
                // Both steps run on the main UI loop, as a real switch's handlers would.
                UiLoop.Main.Invoke(() =>
                {
                    toggle.SwitchValue = isOn;
                    toggle.ToggledCommand.Execute(isOn);
                });
            }

            public async Task ToggleAndWaitForTheServer(bool isOn)
            {
                // The subscription is made before the toggle, so the change the toggle raises
                // cannot be missed. `FirstAsync` completes on the first change.
                var changed = Manager.ParentalControlChanged.FirstAsync().ToTask();
                Toggle(isOn);
                // `WhenAny` returns whichever task ends first. If that is the delay, the assertion
                // fails after the timeout.
                Assert.Same(changed, await Task.WhenAny(changed, Task.Delay(Timeout)));
                // The rows are updated on the UI loop after the change, so the assertions wait
                // until it has no work left.
                Assert.True(UiLoop.Main.WaitForIdle(Timeout));
            }

            public void Dispose()
            {
                // The controller holds the stack's manager, so it is disposed before the stack.
                Controller.Dispose();
                Stack.Dispose();
            }
        }

        /// <summary>After Dark is rated 18.</summary>
        private static bool IsAfterDarkRestricted(IParentalControlManager manager) =>
            new RestrictedContentPermissionService(null, manager, null, null, null, null, null).IsParentalControlEnabled(new AssetLiveData { AgeRating = 18 });

        [Fact]
        public async Task WithEditingOn_TheSwitchClearsTheAgeLimitOnTheServerAndSetsItAgain()
        {
            using var settings = new SignedIn();
            // The age-limit row is fetched once and read again after each toggle. This shows the
            // row's text is updated in place rather than the row being replaced.
            var ageLimit = settings.Row(SettingsCellName.AgeLimit);

            await settings.ToggleAndWaitForTheServer(false);

            // With the limit cleared, the 18-rated title is no longer restricted.
            Assert.Null(settings.ServersAgeLimit);
            Assert.False(settings.Manager.ParentalControl.IsParentalControlEnabled);
            Assert.Equal("sdk.ageLimitOff", ageLimit.SecondLineText);
            Assert.False(IsAfterDarkRestricted(settings.Manager));

            await settings.ToggleAndWaitForTheServer(true);

            // Turning the switch back on restores 16, and an 18-rated title, being above 16, is
            // restricted again.
            Assert.Equal(16, settings.ServersAgeLimit);
            Assert.True(settings.Row(SettingsCellName.ParentalControl).SwitchValue);
            Assert.Equal("sdk.ageLimitValue { AgeLimit = 16 }", ageLimit.SecondLineText);
            Assert.True(IsAfterDarkRestricted(settings.Manager));
        }

        [Fact]
        public async Task ALockedChannelsSaveThatFailsOnTheNetworkHidesTheIndicatorAndLetsTheUserSaveAgain()
        {
            // Only the playlist repository is given. Its `SetContentsListAsync` fails as a network
            // error would; every other parameter gets an empty fake.
            var controller = AccountRulesTests.New<BlockedChannelsListController>(Fake<VellaTix.Sdk.Portable.Repositories.IPlaylistDtoRepository>.Create(new Dictionary<string, Func<object[], object>>
            {
                ["SetContentsListAsync"] = _ => Task.FromException(new System.Net.Http.HttpRequestException("Network is unreachable")),
            }));
            controller.Model.ChannelList.Add(new VellaTix.Sdk.XF.Models.BlockedChannelModel { Id = 1, Codename = "kids-fun", IsBlocked = true });

            // The popup's positive button.
            var save = (Task)typeof(BlockedChannelsListController).GetMethod("CloseAlertPositiveActionAsync", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(controller, null);
            // `CloseAlertPositiveActionAsync` is private, so it is invoked through reflection. The
            // repository's exception comes out of the returned task.
            await Assert.ThrowsAsync<System.Net.Http.HttpRequestException>(() => save);

            // After the failed save, the loading indicator is hidden and the positive button is
            // enabled again, so the user can save again.
            Assert.False(controller.IsLoadingIndicatorVisible);
            Assert.True(controller.IsPositiveButtonEnabled);
        }
    }
}
