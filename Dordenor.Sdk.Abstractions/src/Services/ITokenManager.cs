/*
 * Stores a token with an optional expiration time and exposes a read-only validity status.
 */
using Dordenor.Sdk.Abstractions.Data;
using System;

namespace Dordenor.Sdk.Abstractions.Services
{
    public interface ITokenManager
    {
        string Token { get; set; }
        DateTimeOffset? TokenExpirationTime { get; set; }
        TokenValidity TokenValidity { get; }
    }
}
