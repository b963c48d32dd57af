/*
 * Response wrapping a single AuthenticationMethodResult looked up by numeric id.
 */
using Dordenor.Common;

namespace Dordenor.Video.Contracts.Messages
{
    public class GetAuthenticationMethodByIdResponse: ServiceResponse
    {
        public AuthenticationMethodResult AuthenticationMethodResult { get; set; }
    }
}
