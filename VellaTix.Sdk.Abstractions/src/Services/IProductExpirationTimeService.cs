/*
 * Computes catch-up and NPVR expiration dates from a channel id and a nullable start time. It also
 * checks that start time for either kind.
 */
using System;

namespace VellaTix.Sdk.Abstractions.Services
{
    public interface IProductExpirationTimeService
    {
        DateTimeOffset GetCatchupExpirationDate(int channelId, DateTimeOffset? startTime);

        DateTimeOffset GetNpvrExpirationDate(int channelId, DateTimeOffset? startTime);

        bool CheckCatchupStartTime(int channelId, DateTimeOffset? startTime);

        bool CheckNpvrStartTime(int channelId, DateTimeOffset? startTime);
    }
}
