using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Autofac;
using OneSignalSDK.Xamarin;
using OneSignalSDK.Xamarin.Core;
using Tests.Portable;
using VellaTix.Contracts.Messages;
using VellaTix.Sdk.Abstractions.Services;
using VellaTix.Sdk.Portable.Services;
using VellaTix.Sdk.Portable.Services.Implementations;
using VellaTix.Sdk.XF.Services;
using OneSignalService = VellaTix.Sdk.XF.Services.Implementations.OneSignalService;
using OneSignalNotificationOpenedService = VellaTix.Sdk.XF.Services.Implementations.OneSignalNotificationOpenedService;
using OneSignalNotificationReceivedService = VellaTix.Sdk.XF.Services.Implementations.OneSignalNotificationReceivedService;
using MessageResult = VellaTix.Sdk.Abstractions.Contracts.Messages.MessageResult;
using Xunit;

namespace Tests.Account
{
    /// <summary>
    /// The answers the account and purchase jobs rest on, through the app's own services against
    /// the server stand-in: a promo code is redeemed once, ending every session or deleting the
    /// account ends the token in use; an opened push shows its message with the operator's unread ones.
    /// </summary>
    public class AccountRulesTests
    {
        static PortableStack Stack() => new PortableStack(register: b =>
        {
            b.RegisterType<PromoCodesApiService>().As<IPromoCodesApiService>();
            b.RegisterType<PromoCodesService>().As<IPromoCodesService>();
            b.RegisterInstance(Fake<IUserManager>.Create());
            b.RegisterType<AccountApiService>().As<IAccountApiService>();
        });

        [Fact]
        public async Task APromoCodeIsRedeemedOnceAndRefusedTheSecondTime()
        {
            using var stack = Stack();
            stack.LogIn();
            var promoCodes = stack.Resolve<IPromoCodesService>();

            var details = await promoCodes.GetPromoCodeDetailsAsync("FREEMONTH");
            Assert.Equal(string.Empty, promoCodes.GetPromoCodeValidationMessage(details));
            Assert.True(await promoCodes.UseFreePromoCodeAsync("FREEMONTH", details.Products[0].Codename, details.Products[0].Name));

            Assert.False(await promoCodes.UseFreePromoCodeAsync("FREEMONTH", "premium", "Premium"));
            var again = await promoCodes.GetPromoCodeDetailsAsync("FREEMONTH");
            Assert.False(again.Result.Success);
        }

        [Fact]
        public async Task EndingAllSessionsOrDeletingTheAccountEndsTheToken()
        {
            using var stack = Stack();
            stack.LogIn();
            var account = stack.Resolve<IAccountApiService>();

            Assert.True((await account.RevokeUserSessionsAsync(new RevokeUserSessionsArgs())).ApiResponse.Result.Success);
            Assert.False((await account.DeleteAccountAsync()).ApiResponse.Result.Success);

            stack.LogIn();
            Assert.True((await account.DeleteAccountAsync()).ApiResponse.Result.Success);
            Assert.Null(stack.Server.Store.FindUser("anna@example.com"));
        }

        [Fact]
        public void M1_AnOpenedPushShowsItsMessageWithTheOperatorsUnreadOnesUntilThePushServiceStops()
        {
            var shown = 0;
            var pushed = new List<MessageResult>();
            var builder = new ContainerBuilder();
            builder.RegisterType<OneSignalService>().AsSelf().SingleInstance();
            builder.RegisterType<OneSignalNotificationOpenedService>().As<IOneSignalNotificationOpenedService>();
            builder.RegisterType<OneSignalNotificationReceivedService>().As<IOneSignalNotificationReceivedService>();
            builder.RegisterInstance(Fake<IUserMessageService>.Create(new Dictionary<string, Func<object[], object>>
            {
                [nameof(IUserMessageService.AddPushUserMessage)] = a => { pushed.Add((MessageResult)a[0]); return null; },
                [nameof(IUserMessageService.GetUserMessagesAndMarkAsReadAsync)] = _ => { shown++; return Task.CompletedTask; },
            }));
            using var container = builder.Build();
            var oneSignal = container.Resolve<OneSignalService>();

            oneSignal.Init("ONESIGNAL_APP_ID");
            Assert.True(oneSignal.IsRegistered);
            OneSignal.Default.OpenNotification(new Notification { title = "New episode", body = "Harbour Lights S1, E2 is out." });
            Assert.Equal(1, shown);
            var message = Assert.Single(pushed);
            Assert.Equal((-1, "New episode", "Harbour Lights S1, E2 is out."), (message.Id, message.Title, message.Text));

            oneSignal.StopService();
            OneSignal.Default.OpenNotification(new Notification { title = "Again" });
            Assert.Equal(1, shown);
            Assert.False(oneSignal.IsRegistered);
        }
    }
}
