using System;
using VellaTix.Sdk.Abstractions.Infrastructure;
using DateInfo = Dordenor.Sdk.Abstractions.Data.DateInfo;

namespace VellaTix.Sdk.Portable.Infrastructure
{
    /// <summary>
    /// The server's clock as a service: the static <see cref="ServerTime"/> (the device clock less the
    /// offset the bootstrap reported), so code that takes <see cref="IServerTime"/> and code that reads
    /// ServerTime.Now see the same time.
    /// </summary>
    public class ServerTimeService : IServerTime
    {
        public DateTimeOffset Now => ServerTime.Now;

        public void SetServerTime(DateInfo dataDateInfo) => ServerTime.SetServerTime(dataDateInfo);
    }
}
