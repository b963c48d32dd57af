/*
 * Builds an Autofac container holding the XF OneSignal services and a fake IUserMessageService
 * that records pushed messages and counts fetch-and-mark-read calls. It then drives
 * OneSignal.Default. After Init, opening a notification must add one message with id -1, built
 * from the push title and body, and fetch the user's messages once. After StopService, a further
 * opened notification changes nothing and IsRegistered turns false.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Autofac;
using OneSignalSDK.Xamarin;
using OneSignalSDK.Xamarin.Core;
using Tests.Portable;
using VellaTix.Sdk.Abstractions.Services;
using VellaTix.Sdk.XF.Services;
using OneSignalService = VellaTix.Sdk.XF.Services.Implementations.OneSignalService;
using OneSignalNotificationOpenedService = VellaTix.Sdk.XF.Services.Implementations.OneSignalNotificationOpenedService;
using OneSignalNotificationReceivedService = VellaTix.Sdk.XF.Services.Implementations.OneSignalNotificationReceivedService;
using MessageResult = VellaTix.Sdk.Abstractions.Contracts.Messages.MessageResult;
using Xunit;

namespace Tests.Account
{
    /// <summary>
    /// The rule the push job rests on: an opened push shows its message with the operator's unread ones.
    /// </summary>
    public class AccountRulesTests
    {
        [Fact]
        public void AnOpenedPushShowsItsMessageWithTheOperatorsUnreadOnesUntilThePushServiceStops()
        {
            var shown = 0;
            var pushed = new List<MessageResult>();
            var builder = new ContainerBuilder();
            // SingleInstance makes every resolution in this container return the same
            // OneSignalService object.
            builder.RegisterType<OneSignalService>().AsSelf().SingleInstance();
            builder.RegisterType<OneSignalNotificationOpenedService>().As<IOneSignalNotificationOpenedService>();
            builder.RegisterType<OneSignalNotificationReceivedService>().As<IOneSignalNotificationReceivedService>();
            // AddPushUserMessage stores its first argument and returns null.
            // GetUserMessagesAndMarkAsReadAsync only counts, and returns a completed task so that
            // any caller awaiting it goes on.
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
            // Single also fails if one opened push added its message twice.
            var message = Assert.Single(pushed);
            Assert.Equal((-1, "New episode", "Harbour Lights S1, E2 is out."), (message.Id, message.Title, message.Text));

            // After StopService the same open event must not reach the message service, so shown
            // stays at 1.
            oneSignal.StopService();
            OneSignal.Default.OpenNotification(new Notification { title = "Again" });
            Assert.Equal(1, shown);
            Assert.False(oneSignal.IsRegistered);
        }
    }
}
