using System.Threading.Tasks;
using Autofac;
using Tests.Portable;
using VellaTix.Contracts.Messages;
using VellaTix.Sdk.Abstractions.Services;
using VellaTix.Sdk.Portable.Services;
using VellaTix.Sdk.Portable.Services.Implementations;
using Xunit;

namespace Tests.Account
{
    /// <summary>
    /// The answers the account and purchase jobs rest on, through the app's own services against
    /// the server stand-in: a promo code is redeemed once, ending every session or deleting the
    /// account ends the token in use.
    /// </summary>
    public class AccountRulesTests
    {
        static PortableStack Stack() => new PortableStack(register: b =>
        {
            b.RegisterType<PromoCodesApiService>().As<IPromoCodesApiService>();
            b.RegisterType<PromoCodesService>().As<IPromoCodesService>();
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
    }
}
