/*
 * Extends IPlayerManagerService with the current and last opened asset ids, the video type, page
 * appearing and disappearing hooks, and a cast-connected callback. BeginPlayerScopeAsync takes
 * optional cache and cache-delete callbacks, and OnPlayerScopeDestroy is an event.
 */
using System;
using System.Threading.Tasks;
using VellaTix.Sdk.Abstractions.Data;
using VellaTix.Sdk.Abstractions.Services;
using VellaTix.Sdk.XF.Pages;

namespace VellaTix.Sdk.XF.Services
{
    public interface IPlayerManagerServiceXf : IPlayerManagerService
    {
        event Action OnPlayerScopeDestroy;
        string CurrentAssetId { get; }
        string LastOpenedAssetPageId { get; }
        VideoType VideoType { get; }
        Task BeginPlayerScopeAsync(Func<Task> cacheAssetActionAsync = null, Func<Task> deleteCacheAssetActionAsync = null);
        void OnCastConnected();
        void OnPageAppearing(string assetId);
        void OnPageDisappearing();
    }
}
