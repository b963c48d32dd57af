/*
 * Controls picture-in-picture through async start and stop, Started and Stopped events, asset
 * metadata, and checks for availability and active state.
 */
using System;
using System.Threading.Tasks;
using VellaTix.Sdk.Abstractions.LiveData;

namespace VellaTix.Sdk.Abstractions.Services
{
    public interface IPictureInPictureService
    {
        event EventHandler Started;
        event EventHandler Stopped;
        Task StartAsync();
        Task StopAsync();
        void Metadata(AssetLiveData asset);
        bool IsAvailable();
        bool IsActive();
    }
}
