/*
 * Verifies the signature on acquire-content data and drives a CAP session through play, pause and
 * stop, each as an awaitable call.
 */
using AcquireContentResponseV2 = Dordenor.Video.Contracts.AcquireContentResponseV2;
namespace VellaTix.Sdk.Abstractions.Services
{
    using System;
    using System.Threading.Tasks;
    using Contracts.Messages;
    using Data;
    using CAPSessionInfo = Dordenor.ContentAccessProvider.Messages.CAPSessionInfo;

    public interface ICapService
    {
        bool VerifyAcquireContentSignature(AcquireContentResponseV2 acquireContentData);

        /// <summary>
        /// Takes session info plus two callbacks: one receives a PlayerError and an object and
        /// returns a task, and the other returns an int progress value.
        /// </summary>
        void SetupCapManager(CAPSessionInfo capSessionInfo, Func<PlayerError, object, Task> errorHandler, Func<int> progressHandler);

        Task HandlePlayAsync();

        Task HandlePauseAsync();

        Task HandleStopAsync();
    }
}
