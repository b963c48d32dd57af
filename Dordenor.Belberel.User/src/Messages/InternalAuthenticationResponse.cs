/*
 * Login result that adds an authenticated flag, a token value and the token's expiry as an
 * offset-aware time.
 */
using Dordenor.Common;
using System;

namespace Dordenor.Belberel.User.Messages
{
    public class InternalAuthenticationResponse : ServiceResponse
    {
        public bool IsAuthenticated { get; set; }

        public DateTimeOffset TokenExpirationTime { get; set; }

        public string TokenValue { get; set; }
    }
}
