/*
 * Response wrapping a single AuthenticationMethodResult looked up by codename.
 */
using Dordenor.Common;

namespace Dordenor.Video.Contracts.Messages
{
    public class GetAuthenticationMethodByCodenameResponse: ServiceResponse
    {
        public AuthenticationMethodResult AuthenticationMethodResult { get; set; }
    }
}
