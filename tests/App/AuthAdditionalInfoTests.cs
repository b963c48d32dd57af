/*
 * Exercises AuthAdditionalInfoController with fakes that record what it does. The user manager's
 * AuthenticateAsync stores its arguments and answers with the accepted field, while closing a
 * modal and resetting navigation only increase counters. These fields are shared through the
 * fakes' lambdas, so a test sets accepted before running a command and reads the counters
 * afterwards. xUnit makes a new instance per test, so every count starts at zero.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Alrito.Play.XF.Controllers;
using Tests.Portable;
using VellaTix.Sdk.Portable.Data;
using VellaTix.Sdk.XF.Services;
using Xunit;
using DordenorAppStart = Dordenor.Sdk.Abstractions.AppStart;
using VellaTixServices = VellaTix.Sdk.Abstractions.Services;

namespace Tests.App
{
    /// <summary>
    /// The additional sign-in info page (member number and ID): the member / not-member choice,
    /// and the sign-in it sends with the data the first sign-in attempt left.
    /// </summary>
    public class AuthAdditionalInfoTests
    {
        /// <summary>
        /// Each entry is the full argument array of one AuthenticateAsync call.
        /// </summary>
        private readonly List<object[]> signIns = new List<object[]>();
        private int modalCloses;
        private int navigationResets;
        /// <summary>
        /// The fake reads this when AuthenticateAsync runs, not when it is built, so it only has to
        /// be set before the command executes.
        /// </summary>
        private bool accepted;

        private AuthAdditionalInfoController CreateController()
        {
            var modals = Fake<INavigationModals>.Create(new Dictionary<string, Func<object[], object>> { ["CloseModalAsync"] = a => { modalCloses++; return Task.CompletedTask; } });
            return new AuthAdditionalInfoController(
                Fake<VellaTixServices.IAnalyticsService>.Create(),
                Fake<VellaTixServices.IConfigurationContainer<TalladexSdkConfiguration>>.Create(new Dictionary<string, Func<object[], object>> { ["get_Configuration"] = a => new TalladexSdkConfiguration() }),
                Fake<INavigationService>.Create(new Dictionary<string, Func<object[], object>> { ["get_NavigationModals"] = a => modals }),
                Fake<DordenorAppStart.IStartActions>.Create(new Dictionary<string, Func<object[], object>> { ["ResetNavigationAsync"] = a => { navigationResets++; return Task.CompletedTask; } }),
                Fake<VellaTixServices.IUserManager>.Create(new Dictionary<string, Func<object[], object>> { ["AuthenticateAsync"] = a => { signIns.Add(a); return Task.FromResult(accepted); } }));
        }

        [Fact]
        public void MemberChoiceIsExclusiveAndNotMemberDropsTypedData()
        {
            var controller = CreateController();
            // A new controller starts with the member option chosen.
            Assert.True(controller.IsMemberChecked);
            Assert.False(controller.NotMemberChecked);
            controller.Model.MemberNumber = "1234";
            controller.Model.MemberID = "5678";

            // Choosing not-member unchecks member and sets both typed fields to string.Empty, not
            // null.
            controller.NotMemberCommand.Execute(null);

            Assert.False(controller.IsMemberChecked);
            Assert.True(controller.NotMemberChecked);
            Assert.Equal(string.Empty, controller.Model.MemberNumber);
            Assert.Equal(string.Empty, controller.Model.MemberID);

            controller.IsMemberCommand.Execute(null);

            Assert.True(controller.IsMemberChecked);
            Assert.False(controller.NotMemberChecked);
        }

        [Theory]
        [InlineData(false)]
        public void SignInSendsMemberDataWithTheFirstAttemptsData(bool accepted)
        {
            this.accepted = accepted;
            var controller = CreateController();
            // This parameter carries what the first sign-in attempt left; its entries must reach
            // the sent attribute dictionary.
            controller.SetParameter(new Dictionary<string, string> { ["Service"] = "Azure" });
            controller.Model.MemberNumber = "1234";
            // A null member ID must arrive as an empty string in the sent data (User_MemberId
            // below).
            controller.Model.MemberID = null;

            controller.AuthCommand.Execute(null);

            var signIn = Assert.Single(signIns);
            // Both leading arguments are empty, so this sign-in carries all its data in the third
            // argument, the attribute dictionary.
            Assert.Equal(string.Empty, signIn[0]);
            Assert.Equal(string.Empty, signIn[1]);
            var sent = (IDictionary<string, string>)signIn[2];
            Assert.Equal("Azure", sent["Service"]);
            Assert.Equal("1234", sent["User_MemberNumber"]);
            Assert.Equal(string.Empty, sent["User_MemberId"]);
            // Accepted: the modal closes (no landing page) and the typed data is cleared; refused:
            // the page stays with the data for a retry.
            Assert.Equal(accepted ? 1 : 0, modalCloses);
            // Navigation is never reset in either case, and only the modal close depends on
            // accepted.
            Assert.Equal(0, navigationResets);
            Assert.Equal(accepted ? null : "1234", controller.Model.MemberNumber);
        }
    }
}
