/*
 * Each test builds SDK services directly and checks their state. The push test puts the OneSignal
 * services in an Autofac container with a fake user message service that records its calls, then
 * opens notifications through `OneSignal.Default`. The other tests build controllers with `New`,
 * which fills each constructor parameter with a given object or a fake, and then run their private
 * steps through reflection. In the registration and deletion tests, the fakes' failing or empty
 * answers decide what the page model shows afterwards.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Reactive.Linq;
using System.Reflection;
using System.Threading.Tasks;
using Autofac;
using OneSignalSDK.Xamarin;
using OneSignalSDK.Xamarin.Core;
using Tests.Portable;
using VellaTix.Sdk.Abstractions.Data;
using VellaTix.Sdk.Abstractions.Models;
using VellaTix.Sdk.Abstractions.Services;
using VellaTix.Sdk.XF.Controllers;
using VellaTix.Sdk.XF.Services;
using OneSignalService = VellaTix.Sdk.XF.Services.Implementations.OneSignalService;
using OneSignalNotificationOpenedService = VellaTix.Sdk.XF.Services.Implementations.OneSignalNotificationOpenedService;
using OneSignalNotificationReceivedService = VellaTix.Sdk.XF.Services.Implementations.OneSignalNotificationReceivedService;
using MessageResult = VellaTix.Sdk.Abstractions.Contracts.Messages.MessageResult;
using Xunit;

namespace Tests.Account
{
    /// <summary>
    /// The rules the push job rests on (an opened push shows its message with the operator's unread ones)
    /// and the account pages' (a failed registration can be tried again; account deletion opens without the user's products).
    /// </summary>
    public class AccountRulesTests
    {
        [Fact]
        public void AnOpenedPushShowsItsMessageWithTheOperatorsUnreadOnesUntilThePushServiceStops()
        {
            // `shown` counts the calls that fetch and mark the unread messages, and `pushed`
            // collects each message handed to `AddPushUserMessage`; the assertions read only these
            // two.
            var shown = 0;
            var pushed = new List<MessageResult>();
            var builder = new ContainerBuilder();
            // `SingleInstance` gives one `OneSignalService` for the container. The opened and
            // received services are registered beside it so that resolving it can supply them.
            builder.RegisterType<OneSignalService>().AsSelf().SingleInstance();
            builder.RegisterType<OneSignalNotificationOpenedService>().As<IOneSignalNotificationOpenedService>();
            builder.RegisterType<OneSignalNotificationReceivedService>().As<IOneSignalNotificationReceivedService>();
            // `AddPushUserMessage` returns nothing, so its entry returns null; the mark-as-read
            // call must return a completed task, since it is awaited.
            builder.RegisterInstance(Fake<IUserMessageService>.Create(new Dictionary<string, Func<object[], object>>
            {
                [nameof(IUserMessageService.AddPushUserMessage)] = a => { pushed.Add((MessageResult)a[0]); return null; },
                [nameof(IUserMessageService.GetUserMessagesAndMarkAsReadAsync)] = _ => { shown++; return Task.CompletedTask; },
            }));
            using var container = builder.Build();
            var oneSignal = container.Resolve<OneSignalService>();

            // Only after `Init` does `IsRegistered` turn true and the service react to opened
            // notifications.
            oneSignal.Init("ONESIGNAL_APP_ID");
            Assert.True(oneSignal.IsRegistered);
            // One open gives one fetch of the unread messages and one push message carrying the
            // notification's title and body, with id -1.
            OneSignal.Default.OpenNotification(new Notification { title = "New episode", body = "Harbour Lights S1, E2 is out." });
            Assert.Equal(1, shown);
            var message = Assert.Single(pushed);
            Assert.Equal((-1, "New episode", "Harbour Lights S1, E2 is out."), (message.Id, message.Title, message.Text));

            // After `StopService`, a second open adds no fetch (`shown` stays 1) and the service
            // reports itself unregistered.
            oneSignal.StopService();
            OneSignal.Default.OpenNotification(new Notification { title = "Again" });
            Assert.Equal(1, shown);
            Assert.False(oneSignal.IsRegistered);
        }

        /// <summary>A controller built by its constructor: each parameter takes the object given for its type, else a fake.</summary>
        internal static T New<T>(params object[] given) => (T)typeof(T).GetConstructors().Single().Invoke(typeof(T).GetConstructors().Single().GetParameters()
            .Select(p => given.FirstOrDefault(p.ParameterType.IsInstanceOfType) ?? (p.ParameterType.IsInterface
                ? typeof(Fake<>).MakeGenericType(p.ParameterType).GetMethod("Create").Invoke(null, new object[] { null })
                : Activator.CreateInstance(p.ParameterType))).ToArray());

        /// <summary>
        /// The same steps run against the SDK's controller and Alrito's controller. Both are
        /// reached through `dynamic`, so both must expose the same model members and
        /// `InputChangedCommand`.
        /// </summary>
        [Theory]
        [InlineData(typeof(VellaTix.Sdk.XF.Controllers.RegisterController))]
        [InlineData(typeof(Alrito.Play.XF.Controllers.RegisterController))]
        public async Task ARegistrationRequestThatFailsOnTheNetworkHidesTheIndicatorAndLetsTheUserTryAgain(Type controllerType)
        {
            Tests.Droid.AndroidDevice.Start(formsApplication: false);
            // `New` is generic, so for a `Type` known only at run time it is called through
            // `MakeGenericMethod`. The given objects are wrapped in a second array because
            // `Invoke` passes its array as the single `params` parameter. The user manager's
            // observables never fire, so only the failing `RegisterAsync` changes the state.
            // `GetSetting` answers a default password policy for its key, and otherwise its second
            // argument, or null when there is none.
            dynamic controller = typeof(AccountRulesTests).GetMethod(nameof(New), BindingFlags.NonPublic | BindingFlags.Static).MakeGenericMethod(controllerType).Invoke(null, new object[] { new object[] {
                Fake<IUserManager>.Create(new Dictionary<string, Func<object[], object>>
                {
                    ["get_WhenUserProfileReady"] = _ => Observable.Never<ProfilesContainer>(),
                    ["get_WhenRegistrationCompleted"] = _ => Observable.Never<VellaTix.Contracts.Messages.RegisterResponse>(),
                    [nameof(IUserManager.RegisterAsync)] = _ => Task.FromException<bool>(new HttpRequestException("Network is unreachable")),
                }),
                Fake<ISettingsManager>.Create(new Dictionary<string, Func<object[], object>> { ["GetSetting"] = a => (string)a[0] == "Video.Users.PasswordPolicyConfig" ? new Dordenor.Video.Contracts.PasswordPolicyConfig() : a.ElementAtOrDefault(1) }) } });
            // An empty agreements list and a valid e-mail and password make `InputChangedCommand`
            // enable the register button, which the next assertion needs as its starting point.
            controller.Model.AgreementsList = new ThreadSafeObservableCollection<AgreementModel>();
            controller.Model.Email = "new@example.com";
            controller.Model.Password = "Newpass123";
            controller.InputChangedCommand.Execute(null);
            Assert.True(controller.Model.IsRegisterButtonEnabled);

            // `RegisterAsync` is private, so it is invoked through reflection. The task it returns
            // fails with the fake's `HttpRequestException`, which the method lets through.
            var register = (Task)controllerType.GetMethod("RegisterAsync", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(controller, null);
            await Assert.ThrowsAsync<HttpRequestException>(() => register);

            // Even though the request threw, the indicator is hidden and the register and Facebook
            // buttons are enabled again, so the user can try again.
            Assert.False(controller.Model.IsIndicatorVisible);
            Assert.True(controller.Model.IsRegisterButtonEnabled);
            Assert.True(controller.Model.FacebookLoginModel.IsButtonEnabled);
        }

        /// <summary>
        /// Every interface except the strings service gets an empty fake. `Format` answers its key
        /// unchanged, so the button text asserted below is the raw key.
        /// </summary>
        [Fact]
        public async Task TheDeleteAccountPageOpensWhenTheUsersProductsCouldNotBeFetched()
        {
            // The user products service answers null when its fetch fails.
            var controller = New<DeleteAccountController>(Fake<IStringsService>.Create(new Dictionary<string, Func<object[], object>> { ["Format"] = a => (string)a[0] }));

            await controller.OnAppearingAsync();

            Assert.Equal("sdk.deleteUserAccountConfirm", controller.Model.DeleteButtonText);
        }
    }
}
