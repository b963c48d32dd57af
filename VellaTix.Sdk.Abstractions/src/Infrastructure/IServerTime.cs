/*
 * Server-side clock: Now gives the current time, and SetServerTime takes a DateInfo.
 */
using VellaTix.Sdk.Abstractions.Data;
using System;
using DateInfo = Dordenor.Sdk.Abstractions.Data.DateInfo;

namespace VellaTix.Sdk.Abstractions.Infrastructure
{
    public interface IServerTime
    {
        DateTimeOffset Now { get; }
        void SetServerTime(DateInfo dataDateInfo);
    }
}
