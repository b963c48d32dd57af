/*
 * Declares asynchronous starred-list operations keyed by integer ids: a bulk fetch from an id
 * list, add and delete taking a codename, an id and an optional error callback, and a membership
 * check.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Dordenor.Video.Contracts.Messages;

namespace VellaTix.Sdk.Abstractions.Services
{
    public interface IStarredContentManager
    {
        Task<List<MediaContentPlaylistResult>> GetContentListAsync(List<int> mediaContentIds);
        Task<bool> AddToStarredListAsync(string contentCodename, int id, Action errorAction=null);
        Task<bool> DeleteFromStarredListAsync(string contentCodename, int id, Action errorAction=null);
        Task<bool> IsStarredAssetAsync(int id);
    }
}
