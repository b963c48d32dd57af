// Signing in, token expiry and signing out through the portable layer (029): the account API
// client fills the token manager, whose validity follows the server clock. (The user manager
// itself is Belberel.Sdk.Portable's, 033.)
using System;
using System.Threading;
using System.Threading.Tasks;
using VellaTix.Sdk.Abstractions.Data;
using VellaTix.Sdk.Abstractions.Services;
using Xunit;

namespace Tests.Portable
{
    public class AccountTests
    {
        [Fact]
        public async Task TokenIsValidUntilItExpiresAndIsRefusedAfterLogout()
        {
            using var stack = new PortableStack(tokenLifetime: TimeSpan.FromSeconds(2));
            var tokens = stack.Resolve<ITokenManager>();
            Assert.Equal(TokenValidity.NoData, tokens.TokenValidity);

            stack.LogIn();
            Assert.False(string.IsNullOrEmpty(tokens.Token));
            Assert.Equal(TokenValidity.Valid, tokens.TokenValidity);
            Thread.Sleep(2500);
            Assert.Equal(TokenValidity.Expired, tokens.TokenValidity);

            stack.LogIn();
            var account = stack.Resolve<IVellaTixAccountApiService>();
            var quota = stack.Resolve<IQuotaApiService>();
            Assert.True((await quota.GetQuotaAsync(new VellaTix.Sdk.Abstractions.Contracts.Messages.GetQuotaArgs())).ApiResponse.Result.Success);
            await account.LogoutAsync(new VellaTix.Contracts.Messages.LogoutArgs { Token = tokens.Token });
            Assert.Equal(9003, (await quota.GetQuotaAsync(new VellaTix.Sdk.Abstractions.Contracts.Messages.GetQuotaArgs())).ApiResponse.Result.Code);

            var wrong = await account.AuthenticateAsync(new VellaTix.Contracts.Messages.AuthenticateArgs { Login = "anna@example.com", Password = "nope" });
            Assert.Equal(9006, wrong.ApiResponse.Result.Code);
        }
    }
}
