/*
 * A settable token and nullable expiration time, plus a read-only TokenValidity.
 */
using System;
using VellaTix.Sdk.Abstractions.Data;

namespace VellaTix.Sdk.Abstractions.Services
{
	public interface ITokenManager
	{
		string Token { get; set; }
		DateTimeOffset? TokenExpirationTime { get; set; }
		TokenValidity TokenValidity { get; }
	}
}
