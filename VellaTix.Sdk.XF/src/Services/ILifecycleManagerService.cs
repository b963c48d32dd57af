using System;

namespace VellaTix.Sdk.XF.Services
{
    /// <summary>
    /// Closes the app after a delay (for example after a long time in the background) unless
    /// cancelled.
    /// </summary>
    public interface ILifecycleManagerService
    {
        void CancelShutdownSchedule();

        void ScheduleShutdownApp(TimeSpan? afterTime = default);
    }
}
