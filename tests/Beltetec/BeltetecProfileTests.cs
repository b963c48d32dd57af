using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Xamarin.Forms.Platform.Android;
using Autofac;
using Beltetec.XF.Controllers;
using Beltetec.XF.Models;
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
    /// Beltetec's profile rows in the settings (job B12): they follow the logout row, show the
    /// profile and its attributes, and an edit saved on its page shows in the row once the profile
    /// is read again.
    /// </summary>
    [Collection("Android device")]
    public class BeltetecProfileTests
    {
        private static readonly TimeSpan Timeout = TimeSpan.FromSeconds(10);

        public BeltetecProfileTests()
        {
            if (Android.App.Application.Context == null)
                new Android.App.Application();
            if (!Xamarin.Forms.Forms.IsInitialized)
                Xamarin.Forms.Forms.Init(new Android.App.Activity(), null);
            if (Xamarin.Forms.Application.Current == null)
                Xamarin.Forms.Application.Current = new Xamarin.Forms.Application();
        }

        [Fact]
        public async Task PostalCodeEditedOnItsPageShowsInTheRowAfterLogout()
        {
            using var stack = new PortableStack(register: b =>
            {
                b.RegisterType<BelberelUserApiService>().As<IBelberelUserApiService>();
                b.RegisterType<UserProfileApiService>().As<IUserProfileApiService>();
                b.RegisterType<VellaTixTilesMap>().As<VellaTix.Sdk.Abstractions.Tiles.ITilesMap>();
                b.RegisterType<TilesJsonSerializerSettings>().AsSelf();
                b.RegisterType<TilesApiService>().As<ITilesApiService>();
            });
            stack.LogIn();
            var userApi = stack.Resolve<IBelberelUserApiService>();
            var profileApi = stack.Resolve<IUserProfileApiService>();
            await userApi.SetUserAttributesAsync(new SetUserAttributesArgs
            {
                Attributes = new Dictionary<string, object> { ["User_City"] = "Porto", ["User_Favorite_Category"] = "drama" }
            });

            GetProfileResponse profile = null;
            async Task ReadProfile() => profile = (await profileApi.GetUserProfileAsync(new GetProfileArgs { Token = stack.Resolve<ITokenManager>().Token })).ApiResponse;
            await ReadProfile();
            var userManager = Fake<IUserManager>.Create(new Dictionary<string, Func<object[], object>>
            {
                ["get_UserProfile"] = _ => profile,
                ["GetUserProfileAsync"] = _ => ReadProfile(),
            });
            var wentBack = new TaskCompletionSource<bool>(TaskCreationOptions.RunContinuationsAsynchronously);
            var navigation = Fake<INavigationService>.Create(new Dictionary<string, Func<object[], object>>
            {
                ["GoBackAsync"] = _ => { wentBack.TrySetResult(true); return Task.CompletedTask; },
            });
            var strings = stack.Resolve<IStringsService>();

            var rows = new ThreadSafeObservableCollection<SettingsCellModel>(new[]
            {
                new SettingsCellModel(SettingsCellName.AccountHeader),
                new SettingsCellModel(SettingsCellName.LogoutButton),
                new SettingsCellModel(SettingsCellName.ChangePin),
            });
            using var settings = new CustomSettingsService(strings, navigation, userManager, stack.Resolve<ITilesApiService>(), stack.Resolve<IResponseHandler>());
            await settings.UpdateSettingsCells(rows, null);
            Assert.True(UiLoop.Main.WaitForIdle(Timeout));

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
            Assert.Equal(string.Empty, Row(SettingsCellName.PostalCode));

            var page = new UserInfoChangeController(strings, Fake<IKeyboardService>.Create(), userApi, userManager, navigation, profileApi)
            {
                InformationType = UserAdditionalInformationType.PostalCode
            };
            Assert.Equal(5, page.Model.MaxCharacterNumber);
            page.Model.Value = "40 100";
            page.SaveChangesCommand.Execute(null);
            Assert.True(await Task.WhenAny(wentBack.Task, Task.Delay(Timeout)) == wentBack.Task);
            Assert.True(UiLoop.Main.WaitForIdle(Timeout));

            // Spaces are dropped before the attribute is saved.
            Assert.Equal("40100", Row(SettingsCellName.PostalCode));
        }
    }
}
