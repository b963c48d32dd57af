/*
 * Manages the user's "starred" playlist through the playlist API service: it adds or removes an
 * item by codename and id, and looks up which of a set of media content ids have user playlist
 * entries. Add and remove pass the API result to the response handler with two callbacks: a
 * success callback that sets the returned flag and an error callback that runs the caller's
 * action. IsStarredAssetAsync builds on GetContentListAsync, which in turn calls the private
 * lookup.
 */
using VellaTix.Sdk.Abstractions.Data;
using VellaTix.Sdk.Abstractions.Services;
using Dordenor.Video.Contracts;
using System.Collections.Generic;
using System.Threading.Tasks;
using Dordenor.Common;
using System;
using Dordenor.Video.Contracts.Messages;
using RemoveMediaContentPlaylistArgs = VellaTix.Sdk.Abstractions.Contracts.Messages.RemoveMediaContentPlaylistArgs;

namespace VellaTix.Sdk.Portable.Services.Implementations
{
    public class StarredContentManager : IStarredContentManager
    {
        private readonly IBelberelPlaylistApiService belberelPlaylistApiService;
        private readonly IResponseHandler responseHandler;

        private const int starredLimit = 100;

        public StarredContentManager(
            IBelberelPlaylistApiService belberelPlaylistApiService,
            IResponseHandler responseHandler)
        {
            this.belberelPlaylistApiService = belberelPlaylistApiService;
            this.responseHandler = responseHandler;
        }

        /// <summary>
        /// Keeps failure apart from emptiness: null comes back when the wrapper is null, the status
        /// isn't SUCCEEDED or ApiResponse is null, while a successful call with no PlaylistContents
        /// yields an empty list.
        /// </summary>
        public async Task<List<MediaContentPlaylistResult>> GetContentListAsync(List<int> mediaContentIds)
        {
            var result = await GetStarredResultsInternalAsync(mediaContentIds);
            if (result != null && result.StatusCode == RequestStatusCode.SUCCEEDED && result.ApiResponse != null)
            {
                return result.ApiResponse.PlaylistContents ?? new List<MediaContentPlaylistResult>();
            }

            return null;
        }

        public async Task<bool> AddToStarredListAsync(string contentCodename, int id, Action errorAction)
        {
            // Stays false unless the response handler invokes the success callback; the error
            // callback leaves it false after running errorAction, which may be null.
            bool returnValue = false;

            var addToStarredResult = await belberelPlaylistApiService.AddMediaContentAsync(new AddMediaContentPlaylistArgs
            {
                ContentEntityId = new EntityIdentifier
                {
                    Codename = contentCodename,
                    Id = id
                },
                PlaylistCodename = "starred"
            });

            await responseHandler.HandleAsync(addToStarredResult, () => 
            { 
                returnValue = true; 
            },
            () => 
            {
                errorAction?.Invoke();
            });

            return returnValue;
        }

        public async Task<bool> DeleteFromStarredListAsync(string contentCodename, int id, Action errorAction)
        {
            // Uses the same flag scheme as AddToStarredListAsync, with the remove call on the same
            // "starred" playlist codename.
            bool returnValue = false;

            var deleteFromStarredResult = await belberelPlaylistApiService.RemoveMediaContentAsync(new RemoveMediaContentPlaylistArgs
            {
                ContentEntityId = new EntityIdentifier
                {
                    Codename = contentCodename,
                    Id = id
                },
                PlaylistCodename = "starred"
            });

            await responseHandler.HandleAsync(deleteFromStarredResult, () => 
            {
                returnValue = true; 
            },
            () => 
            {
                errorAction?.Invoke();
            });

            return returnValue;
        }

        public async Task<bool> IsStarredAssetAsync(int id)
        {
            var result = await GetContentListAsync(new List<int>
            {
                id
            });

            // Lifted comparison: a null list from a failed lookup gives false rather than
            // throwing, and an empty list also gives false; one returned entry for the single id
            // gives Count 1 and true.
            return result?.Count > 0;
        }

        private async Task<ApiResponseWrapper<GetUserPlaylistForMediaContentsResponse>> GetStarredResultsInternalAsync(List<int> mediaContentIds)
        {
            return await belberelPlaylistApiService.GetUserPlaylistForMediaContents(new GetUserPlaylistForMediaContentsArgs
            {
                MediaContentIds = mediaContentIds
            });
        }
    }
}
