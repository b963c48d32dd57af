/*
 * Contract for repeatedly running an asynchronous operation at an optional interval, and stopping
 * it.
 */
using System;
using System.Threading.Tasks;

namespace VellaTix.Sdk.Portable.Services
{
    public interface IIntervalOperationsService
    {
        void StartIntervalOperation(Func<Task> task, TimeSpan? interval = null);

        void StopIntervalOperation();
    }
}
