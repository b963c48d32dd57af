// Sign-ins with another service through the app's own classes against the server stand-in: the
// user manager hands a refused sign-in to the app's auth error handler, whose handler for the code
// opens its page with the sign-in's data (10900: club membership data, 10533: an e-mail); the
// page's controller sends it again completed. On the host, a Facebook sign-up in VellaTix (with an
// account set on the Facebook stand-in) signs in on the log-in side, Azure AD B2C (MSAL) ends with
// its error shown, and the social buttons without an account set end without a sign-in.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Alrito.Play.XF.Controllers;
using Autofac;
using Belberel.Sdk.Portable.Services;
using Belberel.Social.Abstractions.Services;
using Server;
using Tests.Portable;
using Tests.Start;
using VellaTix.Sdk.Abstractions.Services;
using VellaTix.Sdk.Portable.Data;
using VellaTix.Sdk.Portable.Services.Implementations;
using VellaTix.Sdk.XF.Controllers;
using VellaTix.Sdk.XF.Services;
using VellaTix.Sdk.XF.Services.Implementations;
using Xunit;

namespace Tests.Social
{
    /// <summary>
    /// Tests in the "Android device" collection never run at the same time as each other.
    /// </summary>
    [Collection("Android device")]
    public class SocialSignInTests
    {
        /// <summary>
        /// Holds every opened modal's page name and parameter, in order. xUnit builds a new
        /// instance of the class for each test, so the list starts empty every time.
        /// </summary>
        private readonly List<(string Page, object Parameter)> modals = new List<(string, object)>();

        /// <summary>
        /// After the registrations shown, every non-generic interface parameter of the UserManager,
        /// LoginController and RegisterController constructors, plus IStartActions, gets a Fake
        /// built by reflection. PreserveExistingDefaults keeps the registrations above as the ones
        /// resolved. Single throws if any of those classes has more than one constructor.
        /// </summary>
        private PortableStack Stack() => new PortableStack(register: b =>
        {
            // Records each OpenModalAsync call. The first argument is the page name, and the
            // second, when given, is the parameter that the tests later hand to the page's
            // controller.
            var navigationModals = Fake<INavigationModals>.Create(new Dictionary<string, Func<object[], object>>
            {
                ["OpenModalAsync"] = a => { modals.Add(((string)a[0], a.Length > 1 ? a[1] : null)); return Task.CompletedTask; },
            });
            b.RegisterInstance(Fake<INavigationService>.Create(new Dictionary<string, Func<object[], object>> { ["get_NavigationModals"] = _ => navigationModals }));
            b.RegisterType<AccountApiService>().As<IAccountApiService>();
            b.RegisterType<AuthErrorHandler>().As<IAuthErrorHandler>();
            // These keys tie each error code to its concrete handler, so they decide which page a
            // refused sign-in leads to.
            b.RegisterType<AdditionalInfoRequiredErrorHandler>().Keyed<IAuthConcreteErrorHandler>(10900);
            b.RegisterType<ProvideEmailErrorHandler>().Keyed<IAuthConcreteErrorHandler>(10533);
            // One UserManager serves both interfaces. The tests sign in through
            // IUserManagerAdapterService, while SignedIn reads IsLoggedIn through IUserManager;
            // the two only agree because they resolve the same instance.
            b.RegisterType<UserManager>().As<IUserManager>().As<IUserManagerAdapterService>().SingleInstance();
            b.RegisterType<AuthAdditionalInfoController>().AsSelf();
            b.RegisterType<ProvideEmailController>().AsSelf();
            b.RegisterType<LoginController>().AsSelf();
            b.RegisterType<VellaTix.Sdk.XF.Controllers.RegisterController>().AsSelf();
            // Only the password policy setting gets a value, a default PasswordPolicyConfig. Every
            // other setting key answers null.
            b.RegisterInstance(Fake<ISettingsManager>.Create(new Dictionary<string, Func<object[], object>> { ["GetSetting"] = a => (string)a[0] == "Video.Users.PasswordPolicyConfig" ? new Dordenor.Video.Contracts.PasswordPolicyConfig() : null }));
            b.RegisterInstance(Fake<IConfigurationContainer<TalladexSdkConfiguration>>.Create(new Dictionary<string, Func<object[], object>> { ["get_Configuration"] = _ => new TalladexSdkConfiguration() }));
            // The user manager's and the controllers' other services (push, PIN, regions, credentials...) do nothing here.
            foreach (var type in new[] { typeof(UserManager), typeof(LoginController), typeof(VellaTix.Sdk.XF.Controllers.RegisterController) }
                .SelectMany(t => t.GetConstructors().Single().GetParameters()).Select(p => p.ParameterType)
                .Concat(new[] { typeof(Dordenor.Sdk.Abstractions.AppStart.IStartActions) })
                .Where(t => t.IsInterface && !t.IsGenericType && t != typeof(ILifetimeScope)))
                b.RegisterInstance(typeof(Fake<>).MakeGenericType(type).GetMethod("Create").Invoke(null, new object[] { null })).As(type).PreserveExistingDefaults();
        });

        // The page's command runs the sign-in without waiting for it, as a tap does.
        private static async Task<bool> SignedIn(PortableStack stack)
        {
            // Polls every 50 ms for at most 100 rounds, about five seconds, then returns whatever
            // IsLoggedIn is. A sign-in that never completes therefore fails the assert instead of
            // hanging.
            for (int i = 0; i < 100 && !stack.Resolve<IUserManager>().IsLoggedIn; i++)
                await Task.Delay(50);
            return stack.Resolve<IUserManager>().IsLoggedIn;
        }

        [Fact]
        public async Task AClubMemberSigningInWithAzureGivesTheMembershipDataOnItsPage()
        {
            using var stack = Stack();
            var users = stack.Resolve<IUserManagerAdapterService>();

            // An empty user name and password with a Service entry make this a sign-in with
            // another service. The false result is the refusal that ends up opening the membership
            // page.
            Assert.False(await users.AuthenticateAsync(string.Empty, string.Empty, new Dictionary<string, string> { ["Service"] = "Azure", ["OAuthAccessToken"] = "b2c-token-marta" }, false));
            // Assert.Single fails if the refusal opened no page or more than one. The empty Alerts
            // list shows it was handled without an alert.
            var (page, parameter) = Assert.Single(modals);
            Assert.Equal("AuthAdditionalInfo", page);
            Assert.Empty(stack.Alerts);

            var controller = stack.Resolve<AuthAdditionalInfoController>();
            // The modal's parameter is the sign-in's data, so the command resends that sign-in
            // with the member number and ID added.
            controller.SetParameter(parameter);
            controller.Model.MemberNumber = "M-100";
            controller.Model.MemberID = "42";
            // Execute returns before the sign-in ends, which is why SignedIn polls.
            controller.AuthCommand.Execute(null);

            Assert.True(await SignedIn(stack));
            // The server's user now holds the number typed on the page as its User_MemberNumber
            // attribute.
            Assert.Equal("M-100", (string)stack.Server.Store.FindUser("marta@example.com").Attributes["User_MemberNumber"]);
        }

        [Fact]
        public async Task AnAccountWithoutAnEmailIsCompletedOnTheEmailPage()
        {
            using var stack = Stack();
            var signIn = new Dictionary<string, string> { ["Service"] = "Google", ["GoogleToken"] = "google-token-jose" };
            var users = stack.Resolve<IUserManagerAdapterService>();

            Assert.False(await users.AuthenticateAsync(string.Empty, string.Empty, signIn, false));
            // Handled by the e-mail page's handler, which opens the page once the app has loaded (not here).
            Assert.Empty(stack.Alerts);
            // No modal is recorded, so the test builds the e-mail page's controller itself and
            // gives it the original sign-in data as its parameter.
            Assert.Empty(modals);

            var controller = stack.Resolve<ProvideEmailController>();
            controller.SetParameter(signIn);
            // The address has spaces around it. The submit button still turns on after the
            // text-changed command, and afterwards the account is found under the address without
            // those spaces.
            controller.Model.Email = " jose@example.com ";
            controller.TextChangedCommand.Execute(null);
            Assert.True(controller.Model.IsSubmitButtonEnabled);
            controller.ProvideEmailCommand.Execute(null);

            Assert.True(await SignedIn(stack));
            Assert.NotNull(stack.Server.Store.FindUser("jose@example.com"));
        }

        [Fact]
        public void AFacebookSignUpInVellaTixEndsOnTheHomeOfTheFacebookAccountsUser()
        {
            // app: "vellatix" chooses the app, and the Facebook access token set for this run
            // gives the sign-up its account. The script ends on the settings page, reached from
            // the favourites page.
            var screens = StartTests.RunHost("wait Top picks\ntap 6\nwait LoginPage\ntap 6\nwait RegisterPage\ntap 1\nwait AgreementsAndroidPage\ntap 4\nwait I agree\ntap 1\n"
                + "wait UserMessagePopupPage\ntap 1\nwait FavoritesPage\ntap 7\nwait SettingsAndroidPage\nquit\n", data: s => s.Use("social"), app: "vellatix", facebookAccessToken: "facebook-token-lia");

            Assert.Contains("[facebook] sign-in (public_profile, email): signed in", screens);
            Assert.Contains("[1] E-mail · lia@example.com", screens);
        }

        [Fact]
        public void TheRegisterPageOffersFacebookAndGoogleOnAndroidAndATapSignsNobodyIn()
        {
            var screens = StartTests.RunHost("wait tabs: [1]\ntap 6\nwait LoginPage\ntap 6\nwait RegisterPage\ntap 1\ntap 2\nquit\n", data: s => s.Use("social"));

            // The header must be followed at once by two buttons with empty labels and then the
            // E-mail field. Requiring > 0 also rules out a match at the very start of the output.
            var register = screens.IndexOf("=== Sign up · RegisterPage ===\n[1] button \n[2] button \nE-mail", StringComparison.Ordinal);
            Assert.True(register > 0, screens);
            // No page header is printed after the first tap, so neither button leads to another
            // page.
            Assert.DoesNotContain("===", screens.Substring(screens.IndexOf("> tap 1", register, StringComparison.Ordinal)));
        }

        [Fact]
        public void AzureSignInOnTheHostEndsWithMsalsErrorShownAndNoSignIn()
        {
            // From the home, tap 6 ends in the "Login failed" dialog. back closes it, and tap 3
            // reaches VodsPage with no log-in page shown in between.
            var screens = StartTests.RunHost("wait tabs: [1]\ntap 6\nwait Login failed\nback\ntap 3\nwait VodsPage\nquit\n", data: s => s.Use("azure"));

            Assert.Contains("--- dialog ---\nLogin failed\nThe sign-in service is not available. (loopback_redirect_uri)", screens);
            Assert.Contains("=== VodsPage", screens);
            Assert.DoesNotContain("LoginPage", screens);
        }
    }
}
