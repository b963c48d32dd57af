/*
 * An item with a settable expiry time; IsExpired takes the current time from the caller.
 */
using System;

namespace VellaTix.Sdk.Abstractions.Infrastructure
{
    public interface IExpirationItem
    {
        DateTimeOffset ExpirationTime { get; set; }
        bool IsExpired(DateTimeOffset now);
    }
}
