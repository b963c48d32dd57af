/*
 * Contract tracking the asset and channel being watched now and the last watched ones, by codename
 * and integer channel id. WatchingAssetChanged is an observable of (current, last) asset codename
 * pairs, and UpdateWatchingAssetData takes both codenames plus a channel id.
 */
using System.Collections.Generic;
using VellaTix.Sdk.Abstractions.Models;

namespace VellaTix.Sdk.Portable.Services
{
    public interface IWatchingAssetManager
    {
        System.IObservable<(
            string CurrentWatchingAssetCodename,
            string LastWatchedAssetCodename)> WatchingAssetChanged { get; }
        void UpdateWatchingAssetData(string watchingAssetCodename, string lastWatchedAssetCodename,
            int channelId);
        string LastWatchedAssetCodename { get; }
        string LastWatchedChannelCodename { get; }
        int LastWatchedChannelId { get; }
        int WatchingChannelId { get; }
        string WatchingAssetCodename { get; }
        string WatchingChannelCodename { get; }

        void UpdateWatchingTileIfExist(IEnumerable<ITileWithPlayableContent> tiles);
    }
}
