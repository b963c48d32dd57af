/*
 * Keeps a server-side playlist of blocked content in step with the client. The add, delete and set
 * methods each run one playlist API call inside Task.Run, record that task in updateTasks, await
 * it, and then publish the playlist codename on MediaContentsChanged. GetContentListAsync first
 * waits for unfinished update tasks. It then either downloads the first page of the playlist or
 * returns the list cached in BlockedChannels, deciding from hasDownloadedAnything, cachedCodename,
 * the token captured at construction and the tasks recorded since the last read.
 */
using System;
using System.Collections.Generic;
using System.Reactive.Subjects;
using System.Threading.Tasks;
using Dordenor.Common;
using Dordenor.Video.Contracts.Messages;
using VellaTix.Sdk.Abstractions.Data;
using VellaTix.Sdk.Abstractions.Services;
using RemoveMediaContentPlaylistArgs = VellaTix.Sdk.Abstractions.Contracts.Messages.RemoveMediaContentPlaylistArgs;
using SetMediaContentsArgs = VellaTix.Sdk.Abstractions.Contracts.Messages.SetMediaContentsArgs;

namespace VellaTix.Sdk.Portable.Services.Implementations
{
    public class BlockedContentManager : IBlockedContentManager
    {
        private readonly IBelberelPlaylistApiService belberelPlaylistApiService;
        private readonly IResponseHandler responseHandler;
        private readonly ITokenManager tokenManager;

        /// <summary>
        /// Each write adds its task here; only GetContentListAsync removes them, once they have
        /// completed.
        /// </summary>
        private readonly List<Task> updateTasks = new List<Task>();

        /// <summary>
        /// Captured once and never refreshed, so after the token manager's token changes, every
        /// GetContentListAsync call downloads again.
        /// </summary>
        private readonly string token;

        private bool hasDownloadedAnything;

        private string cachedCodename;

        public BlockedContentManager(IBelberelPlaylistApiService belberelPlaylistApiService, IResponseHandler responseHandler, ITokenManager tokenManager)
        {
            this.belberelPlaylistApiService = belberelPlaylistApiService;
            this.responseHandler = responseHandler;
            this.tokenManager = tokenManager;

            this.token = this.tokenManager.Token;
        }

        private List<PlaylistMediaContentResult> BlockedChannels = new List<PlaylistMediaContentResult>();

        private readonly Subject<string> mediaContentChanged = new Subject<string>();
        public IObservable<string> MediaContentsChanged { get => mediaContentChanged; }

        public async Task<bool> AddToContentListAsync(string playlistCodename, EntityIdentifier contentIdentifier, Action errorAction)
        {
            // Set to true by the first callback inside the task; it stays false for a blank
            // codename or when the handler does not run that callback, and the second callback
            // invokes errorAction.
            var returnValue = false;

            if (string.IsNullOrWhiteSpace(playlistCodename) || playlistCodename == null)
            {
                return returnValue;
            }

            var updateTask = Task.Run(async () =>
            {
                var response = await belberelPlaylistApiService.AddMediaContentAsync(new AddMediaContentPlaylistArgs
                {
                    ContentEntityId = contentIdentifier,
                    PlaylistCodename = playlistCodename
                }).ConfigureAwait(false);

                await responseHandler.HandleAsync(response, () => { returnValue = true; }, () => { errorAction?.Invoke(); }).ConfigureAwait(false);
            });

            // Recorded before awaiting, so a GetContentListAsync call made meanwhile waits for
            // this write and then downloads fresh data.
            updateTasks.Add(updateTask);

            await updateTask.ConfigureAwait(false);

            // Raised after the call finishes, whether or not it succeeded; a blank codename
            // returns earlier without any notification.
            mediaContentChanged.OnNext(playlistCodename);

            return returnValue;
        }

        public async Task<bool> DeleteFromContentListAsync(string playlistCodename, EntityIdentifier contentIdentifier, Action errorAction)
        {
            var returnValue = false;

            if (string.IsNullOrWhiteSpace(playlistCodename) || playlistCodename == null)
            {
                return returnValue;
            }

            var updateTask = Task.Run(async () =>
            {
                var response = await belberelPlaylistApiService.RemoveMediaContentAsync(new RemoveMediaContentPlaylistArgs
                {
                    ContentEntityId = contentIdentifier,
                    PlaylistCodename = playlistCodename
                }).ConfigureAwait(false);

                await responseHandler.HandleAsync(response, () => { returnValue = true; }, () => { errorAction?.Invoke(); }).ConfigureAwait(false);
            });

            updateTasks.Add(updateTask);

            await updateTask.ConfigureAwait(false);

            mediaContentChanged.OnNext(playlistCodename);

            return returnValue;
        }

        public async Task<List<PlaylistMediaContentResult>> GetContentListAsync(string contentCodename)
        {
            var returnList = new List<PlaylistMediaContentResult>();

            // Any task recorded since the last read, even a finished one, forces a download: after
            // one completed add this is true, the list is pruned to empty, and a download follows;
            // the next call sees zero tasks and can use the cache.
            var shoudDownloadAgain = updateTasks.Count > 0;

            for (var i = updateTasks.Count - 1; i >= 0; i--)
            {
                if (updateTasks[i].IsCompleted)
                {
                    updateTasks.RemoveAt(i);
                }
            }

            if (updateTasks.Count > 0)
            {
                await Task.WhenAll(updateTasks).ConfigureAwait(false);
            }

            // Downloads on the first read, after updates, when the token has changed, or for a
            // different codename; otherwise the cached list is returned.
            if (!hasDownloadedAnything || shoudDownloadAgain || tokenManager.Token != token || contentCodename != cachedCodename)
            {
                // A blank codename returns a new empty list and leaves the cache and
                // cachedCodename untouched.
                if (string.IsNullOrWhiteSpace(contentCodename))
                {
                    return returnList;
                }

                // Only the first page, of at most 100 entries, is requested.
                var response = await belberelPlaylistApiService.GetPlaylistMediaContentsAsync(new GetPlaylistMediaContentsArgs
                {
                    Page = 1,
                    Limit = 100,
                    PlaylistCodename = contentCodename
                }).ConfigureAwait(false);

                await responseHandler.HandleAsync(response, () =>
                {
                    returnList = response.ApiResponse.MediaContents;
                    hasDownloadedAnything = true;
                }).ConfigureAwait(false);

                // If the handler did not run the success callback, returnList is still the empty
                // list created above, and that becomes the cache.
                BlockedChannels = returnList;
                cachedCodename = contentCodename;
            }

            return BlockedChannels;
        }

        public async Task<bool> SetContentsListAsync(string playlistCodename, EntityIdentifier[] contentEntityIds, Action errorAction)
        {
            var returnValue = false;

            // A null array or a blank codename returns false without a notification; an empty
            // array is sent as given.
            if (contentEntityIds == null || string.IsNullOrWhiteSpace(playlistCodename))
            {
                return returnValue;
            }

            var updateTask = Task.Run(async () =>
            {
                var response = await belberelPlaylistApiService.SetMediaContentsAsync(new SetMediaContentsArgs
                {
                    ContentEntityIds = contentEntityIds,
                    PlaylistCodename = playlistCodename,
                }).ConfigureAwait(false);

                await responseHandler.HandleAsync(response, () =>
                {
                    // The result is the success flag the server reports, read only when the
                    // handler runs this callback.
                    returnValue = response.ApiResponse.Result.Success;
                }).ConfigureAwait(false);
            });

            updateTasks.Add(updateTask);

            await updateTask.ConfigureAwait(false);

            mediaContentChanged.OnNext(playlistCodename);

            return returnValue;
        }
    }
}
