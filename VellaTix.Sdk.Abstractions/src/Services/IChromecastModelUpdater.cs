/*
 * Starts and stops updating the cast model and sets the visible cast progress.
 */
namespace VellaTix.Sdk.Abstractions.Services
{
    using System;

    public interface IChromecastModelUpdater
    {
        void StartUpdating();

        void StopUpdating();

        void UpdateCastVisibleProgress(TimeSpan progress);
    }
}
