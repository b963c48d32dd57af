/*
 * Manages content lists by playlist codename: it adds or deletes one entry, replaces the whole
 * list and reads the list back as media content results. Each change returns a bool and takes an
 * error callback. MediaContentsChanged publishes a string for observers.
 */
using Dordenor.Common;
using Dordenor.Video.Contracts.Messages;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace VellaTix.Sdk.Abstractions.Services
{
    public interface IBlockedContentManager
    {
        Task<bool> AddToContentListAsync(
            string playlistCodename,
            EntityIdentifier contentIdentifier,
            Action errorAction);

        Task<bool> DeleteFromContentListAsync(
            string playlistCodename,
            EntityIdentifier contentIdentifier,
            Action errorAction);

        /// <summary>
        /// Replaces the whole list with the given array, unlike the single-entry add and delete.
        /// </summary>
        Task<bool> SetContentsListAsync(
            string playlistCodename,
            EntityIdentifier[] contentEntityIds,
            Action errorAction);

        Task<List<PlaylistMediaContentResult>> GetContentListAsync(string playlistCodename);

        IObservable<string> MediaContentsChanged { get; }
    }
}
