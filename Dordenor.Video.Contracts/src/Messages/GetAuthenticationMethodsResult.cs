/*
 * Result listing AuthenticationMethodResult entries alongside the ServiceResultBase outcome.
 */
using System.Collections.Generic;
using Dordenor.Common.Contracts;

namespace Dordenor.Video.Contracts.Messages
{
    public class GetAuthenticationMethodsResult: ServiceResultBase
    {
        public IEnumerable<AuthenticationMethodResult> Methods { get; set; }
    }
}
