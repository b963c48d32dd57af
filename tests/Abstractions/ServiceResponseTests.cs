using Dordenor.Common;
using VellaTix.Sdk.Abstractions.Contracts.Messages;
using Xunit;

namespace Tests.Abstractions
{
    public class ServiceResponseTests
    {
        [Fact]
        public void AResponseTellsSuccessFromAnErrorCode()
        {
            Assert.True(ServiceResponse<LogoutResponse>.Success().Result.Success);
            Assert.False(new LogoutResponse().Result.Success);

            var expired = ServiceResponse<LogoutResponse>.Error().TokenIsExpired("late");
            Assert.False(expired.Result.Success);
            Assert.Equal(VideoServiceResponseExtensions.ErrorCodes.TokenIsExpired, expired.Result.Code);
            Assert.Equal("token_is_expired", expired.Result.MessageCodename);
        }
    }
}
