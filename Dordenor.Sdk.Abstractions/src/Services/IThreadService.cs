/*
 * Checks for the main thread and queues an action onto it.
 */
using System;

namespace Dordenor.Sdk.Abstractions.Services
{
    public interface IThreadService
    {
        bool IsOnMainThread { get; }

        void BeginInvokeOnMainThread(Action action);
    }
}
