/*
 * Adds, removes and replaces media contents of a named playlist through the playlist API. It also
 * serves that playlist's contents from a cache. Each successful change clears the downloaded flag,
 * so the next GetContentListAsync call fetches again. The cache is also refreshed when the token
 * differs from the one captured at construction or a different playlist is requested.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Dordenor.Common;
using Dordenor.Video.Contracts.Messages;
using VellaTix.Sdk.Abstractions.Services;

namespace Belberel.Sdk.Portable.Services.Implementations
{
	public class BlockedContentManager : IBlockedContentManager
	{
		private readonly IBelberelPlaylistApiService belberelPlaylistApiService;

		private readonly IResponseHandler responseHandler;

		private readonly ITokenManager tokenManager;

		/// <summary>
		/// Set only after a successful download; cleared by every successful change.
		/// </summary>
		private bool hasDownloadedBlockedChannels;

		/// <summary>
		/// Token captured at construction and compared against the current one to decide whether
		/// the cached list still applies.
		/// </summary>
		private string token;

		private string cachedCodename;

		private List<PlaylistMediaContentResult> BlockedChannels = new List<PlaylistMediaContentResult>();

		public BlockedContentManager(IBelberelPlaylistApiService belberelPlaylistApiService, IResponseHandler responseHandler, ITokenManager tokenManager)
		{
			this.belberelPlaylistApiService = belberelPlaylistApiService;
			this.responseHandler = responseHandler;
			this.tokenManager = tokenManager;
			token = this.tokenManager.Token;
		}

		public async Task<bool> AddToContentListAsync(string playlistCodename, EntityIdentifier contentIdentifier, Action errorAction)
		{
			bool returnValue = false;
			if (string.IsNullOrWhiteSpace(playlistCodename) || playlistCodename == null)
			{
				return returnValue;
			}
			var apiResponseWrapper = await belberelPlaylistApiService.AddMediaContentAsync(new AddMediaContentPlaylistArgs
			{
				ContentEntityId = contentIdentifier,
				PlaylistCodename = playlistCodename
			});
			// The success callback sets the result; the error callback runs the caller's
			// errorAction only if one was given.
			await responseHandler.HandleAsync(apiResponseWrapper, delegate
			{
				returnValue = true;
				hasDownloadedBlockedChannels = false;
			}, delegate
			{
				errorAction?.Invoke();
			});
			return returnValue;
		}

		public async Task<bool> DeleteFromContentListAsync(string playlistCodename, EntityIdentifier contentIdentifier, Action errorAction)
		{
			bool returnValue = false;
			if (string.IsNullOrWhiteSpace(playlistCodename) || playlistCodename == null)
			{
				return returnValue;
			}
			var apiResponseWrapper = await belberelPlaylistApiService.RemoveMediaContentAsync(new RemoveMediaContentPlaylistArgs
			{
				ContentEntityId = contentIdentifier,
				PlaylistCodename = playlistCodename
			});
			await responseHandler.HandleAsync(apiResponseWrapper, delegate
			{
				returnValue = true;
				hasDownloadedBlockedChannels = false;
			}, delegate
			{
				errorAction?.Invoke();
			});
			return returnValue;
		}

		public async Task<List<PlaylistMediaContentResult>> GetContentListAsync(string contentCodename)
		{
			List<PlaylistMediaContentResult> returnList = new List<PlaylistMediaContentResult>();
			// A blank codename returns an empty list without touching the cache.
			if (!hasDownloadedBlockedChannels || tokenManager.Token != token || contentCodename != cachedCodename)
			{
				if (string.IsNullOrWhiteSpace(contentCodename))
				{
					return returnList;
				}
				// Only the first page of up to 100 contents is requested.
				var response = await belberelPlaylistApiService.GetPlaylistMediaContentsAsync(new GetPlaylistMediaContentsArgs
				{
					Page = 1,
					Limit = 100,
					PlaylistCodename = contentCodename
				});
				await responseHandler.HandleAsync(response, delegate
				{
					returnList = response.ApiResponse.MediaContents;
					hasDownloadedBlockedChannels = true;
				});
				// After a failed response the empty list is cached, but the flag stays false, so
				// the next call retries.
				BlockedChannels = returnList;
				cachedCodename = contentCodename;
			}
			return BlockedChannels;
		}

		public async Task<bool> SetContentsListAsync(string playlistCodename, EntityIdentifier[] contentEntityIds, Action errorAction)
		{
			bool returnValue = false;
			if (contentEntityIds == null || string.IsNullOrWhiteSpace(playlistCodename))
			{
				return returnValue;
			}
			var response = await belberelPlaylistApiService.SetMediaContentsAsync(new SetMediaContentsArgs
			{
				ContentEntityIds = contentEntityIds,
				PlaylistCodename = playlistCodename
			});
			// No error callback is passed here, so errorAction is not invoked; the result comes
			// from the response's own success value.
			await responseHandler.HandleAsync(response, delegate
			{
				returnValue = response.ApiResponse.Result.Success;
				hasDownloadedBlockedChannels = false;
			});
			return returnValue;
		}
	}
}
