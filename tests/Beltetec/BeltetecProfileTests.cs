/*
 * Checks that the settings service builds profile rows from a signed-in profile and that the edit
 * pages write attributes back. SignedIn logs in on a portable stack, stores the given attributes
 * through the real user service and reads the profile once. Its fake user manager returns the last
 * profile read and reads again when asked, and its fake navigation completes WentBack when a page
 * goes back. A test runs a page's save, waits for that back navigation and for the UI loop to go
 * idle, then checks a row or the stored attribute. Each test starts the Android device first, and
 * the shared xUnit collection keeps these tests from running in parallel.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Xamarin.Forms.Platform.Android;
using Autofac;
using Beltetec.XF.Controllers;
using Beltetec.XF.Models;
using Beltetec.Portable.Services;
using Beltetec.XF.Services.Implementations;
using Tests.Portable;
using VellaTix.Sdk.Abstractions.Contracts.Messages;
using VellaTix.Sdk.Abstractions.Data;
using VellaTix.Sdk.Abstractions.Services;
using VellaTix.Sdk.Portable.Services.Implementations;
using VellaTix.Sdk.Portable.Tiles;
using VellaTix.Sdk.XF.Infrastructure;
using VellaTix.Sdk.XF.Services;
using VellaTix.Sdk.XF.Tiles.Models;
using Xunit;

namespace Tests.Beltetec
{
    /// <summary>
    /// Beltetec's profile rows in the settings: they follow the logout row, show the
    /// profile and its attributes, and an edit saved on its page shows in the row once the profile
    /// is read again.
    /// </summary>
    [Collection("Android device")]
    public class BeltetecProfileTests
    {
        /// <summary>
        /// Bounds every wait, so a save that never navigates back fails the test instead of hanging
        /// it.
        /// </summary>
        private static readonly TimeSpan Timeout = TimeSpan.FromSeconds(10);

        public BeltetecProfileTests()
        {
            Tests.Droid.AndroidDevice.Start();
        }

        /// <summary>
        /// Anna signed in on the server stand-in with the given attributes; the user manager reads
        /// her profile from the server, as the app's does, and navigation records going back.
        /// </summary>
        private sealed class SignedIn : IDisposable
        {
            public readonly PortableStack Stack;
            public readonly IBelberelUserApiService UserApi;
            public readonly IUserProfileApiService ProfileApi;
            public readonly IUserManager UserManager;
            public readonly INavigationService Navigation;
            public readonly IStringsService Strings;
            /// <summary>
            /// RunContinuationsAsynchronously keeps the awaiting test from resuming inside the
            /// GoBackAsync call that completes this source.
            /// </summary>
            public readonly TaskCompletionSource<bool> WentBack = new TaskCompletionSource<bool>(TaskCreationOptions.RunContinuationsAsynchronously);
            /// <summary>
            /// Replaced on each ReadProfile, so get_UserProfile always returns the most recent
            /// read.
            /// </summary>
            public GetProfileResponse Profile;

            public SignedIn(Dictionary<string, object> attributes)
            {
                // Adds the user, profile and tiles services to the stack's container through the
                // register callback.
                Stack = new PortableStack(register: b =>
                {
                    b.RegisterType<BelberelUserApiService>().As<IBelberelUserApiService>();
                    b.RegisterType<UserProfileApiService>().As<IUserProfileApiService>();
                    b.RegisterType<VellaTixTilesMap>().As<VellaTix.Sdk.Abstractions.Tiles.ITilesMap>();
                    b.RegisterType<TilesJsonSerializerSettings>().AsSelf();
                    b.RegisterType<TilesApiService>().As<ITilesApiService>();
                });
                // Logs in first, because ReadProfile sends the token manager's token with its
                // request.
                Stack.LogIn();
                UserApi = Stack.Resolve<IBelberelUserApiService>();
                ProfileApi = Stack.Resolve<IUserProfileApiService>();
                Strings = Stack.Resolve<IStringsService>();
                // Blocks with Wait because a constructor cannot await. The attributes must be
                // stored before the profile is read so that Profile already holds them.
                UserApi.SetUserAttributesAsync(new SetUserAttributesArgs { Attributes = attributes }).Wait();
                ReadProfile().Wait();
                // Only the profile getter, named get_UserProfile, and the profile read are
                // scripted on this fake.
                UserManager = Fake<IUserManager>.Create(new Dictionary<string, Func<object[], object>>
                {
                    ["get_UserProfile"] = _ => Profile,
                    ["GetUserProfileAsync"] = _ => ReadProfile(),
                });
                // Going back is the signal that a page has finished saving; TrySetResult also
                // tolerates a second call.
                Navigation = Fake<INavigationService>.Create(new Dictionary<string, Func<object[], object>>
                {
                    ["GoBackAsync"] = _ => { WentBack.TrySetResult(true); return Task.CompletedTask; },
                });
            }

            /// <summary>
            /// Reads with the current token and replaces Profile with the response body.
            /// </summary>
            public async Task ReadProfile() =>
                Profile = (await ProfileApi.GetUserProfileAsync(new GetProfileArgs { Token = Stack.Resolve<ITokenManager>().Token })).ApiResponse;

            /// <summary>
            /// Runs the command without awaiting it, so completion is judged by WentBack.
            /// Task.WhenAny returns whichever task finishes first, and only WentBack counts as
            /// success. The idle wait then lets row updates queued on the main thread land before
            /// the caller asserts.
            /// </summary>
            public async Task SaveAndWaitForBack(System.Windows.Input.ICommand save)
            {
                save.Execute(null);
                Assert.True(await Task.WhenAny(WentBack.Task, Task.Delay(Timeout)) == WentBack.Task);
                Assert.True(UiLoop.Main.WaitForIdle(Timeout));
            }

            public void Dispose() => Stack.Dispose();
        }

        [Fact]
        public async Task PostalCodeEditedOnItsPageShowsInTheRowAfterLogout()
        {
            using var user = new SignedIn(new Dictionary<string, object> { ["User_City"] = "Porto", ["User_Favorite_Category"] = "drama" });

            // The logout row sits between the header and the PIN row, so the expected order below
            // shows where the profile rows are inserted.
            var rows = new ThreadSafeObservableCollection<SettingsCellModel>(new[]
            {
                new SettingsCellModel(SettingsCellName.AccountHeader),
                new SettingsCellModel(SettingsCellName.LogoutButton),
                new SettingsCellModel(SettingsCellName.ChangePin),
            });
            using var settings = new CustomSettingsService(user.Strings, user.Navigation, user.UserManager, user.Stack.Resolve<ITilesApiService>(), user.Stack.Resolve<IResponseHandler>());
            await settings.UpdateSettingsCells(rows, null);
            Assert.True(UiLoop.Main.WaitForIdle(Timeout));

            // Five profile rows are inserted right after the logout row and before the PIN row.
            Assert.Equal(new[]
            {
                SettingsCellName.AccountHeader, SettingsCellName.LogoutButton,
                SettingsCellName.NickName, SettingsCellName.Name, SettingsCellName.City, SettingsCellName.FavouriteCategory, SettingsCellName.PostalCode,
                SettingsCellName.ChangePin,
            }, rows.Select(r => r.SettingsCellName));
            string Row(SettingsCellName name) => rows.Single(r => r.SettingsCellName == name).SecondLineText;
            Assert.Equal("Anna Silva", Row(SettingsCellName.Name));
            Assert.Equal("Porto", Row(SettingsCellName.City));
            // The attribute holds the category's codename; the row shows the category's name.
            Assert.Equal("Drama", Row(SettingsCellName.FavouriteCategory));
            // No postal code attribute was stored, so the row shows an empty string, not null.
            Assert.Equal(string.Empty, Row(SettingsCellName.PostalCode));

            var page = new UserInfoChangeController(user.Strings, Fake<IKeyboardService>.Create(), user.UserApi, user.UserManager, user.Navigation, user.ProfileApi)
            {
                InformationType = UserAdditionalInformationType.PostalCode
            };
            // The page allows 5 characters; "40 100" is six with its space and becomes the five
            // digits checked after saving.
            Assert.Equal(5, page.Model.MaxCharacterNumber);
            page.Model.Value = "40 100";
            await user.SaveAndWaitForBack(page.SaveChangesCommand);

            // Spaces are dropped before the attribute is saved.
            Assert.Equal("40100", Row(SettingsCellName.PostalCode));
        }

        [Fact]
        public async Task CityNotInTheListOpensAsOtherAndOtherSavesItsTrimmedText()
        {
            using var user = new SignedIn(new Dictionary<string, object> { ["User_City"] = "Volos" });
            var cities = Fake<IBeltetecCityStore>.Create(new Dictionary<string, Func<object[], object>>
            {
                ["get_BeltetecCities"] = _ => new BeltetecCities { Cities = new List<string> { "Athens", "Patras" } },
            });
            var page = new UserCityChangeController(user.Strings, Fake<IKeyboardService>.Create(), user.UserApi, user.UserManager, user.Navigation, cities);

            // The selection and the Other text are set only once the page appears.
            await page.OnAppearingAsync();

            // The list is the placeholder, the cities and "other"; a saved city not among them is
            // "other" with its text.
            Assert.Equal(3, page.Model.SelectedIndex);
            // The placeholder is index 0 and the two cities are 1 and 2, so index 3 is the "other"
            // entry.
            Assert.True(page.IsSelectedOther(page.Model.SelectedIndex.Value));
            Assert.Equal("Volos", page.Model.Other);

            // The padding on both sides is removed before the save, as the stored attribute shows.
            page.Model.Other = "  Larisa ";
            await user.SaveAndWaitForBack(page.SaveChangesCommand);

            // Profile shows the save only because the page asked the user manager for the profile
            // again, which goes through ReadProfile.
            Assert.Equal("Larisa", user.Profile.Attributes["User_City"]);
        }
    }
}
