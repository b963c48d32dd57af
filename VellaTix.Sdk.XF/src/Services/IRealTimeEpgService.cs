/*
 * A real-time EPG service that can be started, stopped and disposed.
 */
using System;

namespace VellaTix.Sdk.XF.Services
{
    public interface IRealTimeEpgService : IDisposable
    {
        void Start();
        void Stop();
    }
}
