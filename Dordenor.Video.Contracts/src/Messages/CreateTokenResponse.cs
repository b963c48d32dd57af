/*
 * Response carrying the created UserTokenResult on top of ServiceResponse.
 */
using Dordenor.Common;

namespace Dordenor.Video.Contracts.Messages
{
    public class CreateTokenResponse: ServiceResponse
    {
        public UserTokenResult UserToken { get; set; }
    }
}
