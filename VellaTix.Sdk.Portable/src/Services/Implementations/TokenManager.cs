/*
 * Stores an access token with its expiry and reports validity by comparing that expiry with the
 * injected server clock. One instance serves both ITokenManager interfaces.
 */
using System;
using VellaTix.Sdk.Abstractions.Data;
using VellaTix.Sdk.Abstractions.Infrastructure;
using VellaTix.Sdk.Abstractions.Services;

namespace VellaTix.Sdk.Portable.Services.Implementations
{
    public class TokenManager : ITokenManager, Dordenor.Sdk.Abstractions.Services.ITokenManager
    {
        private readonly IServerTime serverTime;

        public TokenManager(IServerTime serverTime)
        {
            this.serverTime = serverTime;
        }

        /// <summary>
        /// The cast through int depends on both TokenValidity enums sharing the same numeric
        /// values.
        /// </summary>
        Dordenor.Sdk.Abstractions.Data.TokenValidity Dordenor.Sdk.Abstractions.Services.ITokenManager.TokenValidity => (Dordenor.Sdk.Abstractions.Data.TokenValidity)(int)TokenValidity;

        public string Token { get; set; }
        public DateTimeOffset? TokenExpirationTime { get; set; }

        public TokenValidity TokenValidity
        {
            get
            {
                var validity = TokenValidity.NoData;
                // With no expiry the result is NoData, even if Token is set.
                if (TokenExpirationTime == null)
                {
                    validity = TokenValidity.NoData;
                }
                else if (TokenExpirationTime > serverTime.Now)
                {
                    // Only an expiry strictly later than serverTime.Now is Valid; an expiry equal
                    // to it counts as Expired.
                    validity = TokenValidity.Valid;
                }
                else
                {
                    validity = TokenValidity.Expired;
                }
                return validity;
            }
        }
    }
}
