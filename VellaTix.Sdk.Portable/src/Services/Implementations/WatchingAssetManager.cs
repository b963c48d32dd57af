/*
 * Tracks the asset and channel being watched now and the ones watched just before. Each change is
 * published to subscribers as a pair of current and previous asset codenames. An update moves the
 * current values into the "last" properties and stores the new ones, all under one lock, before
 * emitting. It can also flag the matching tile in a list as watched. Disposing completes and
 * releases the subject only once.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reactive.Subjects;
using VellaTix.Sdk.Abstractions.Models;

namespace VellaTix.Sdk.Portable.Services.Implementations
{
    public class WatchingAssetManager : IWatchingAssetManager, IDisposable
    {
        public IObservable<(string CurrentWatchingAssetCodename, string LastWatchedAssetCodename)>
            WatchingAssetChanged => watchingAssetChanged;

        public string LastWatchedChannelCodename { get; private set; }
        public int LastWatchedChannelId { get; private set; }
        public string LastWatchedAssetCodename { get; private set; }

        public string WatchingAssetCodename { get; private set; }
        public string WatchingChannelCodename { get; private set; }
        public int WatchingChannelId { get; private set; }

        /// <summary>
        /// Guards the move from current to last so that two concurrent updates cannot interleave
        /// their property writes.
        /// </summary>
        private readonly object dataUpdateLock = new object();
        private readonly Subject<(string CurrentWatchingAssetCodename, string LastWatchedAssetCodename)> watchingAssetChanged =
            new Subject<(string CurrentWatchingAssetCodename, string LastWatchedAssetCodename)>();

        private bool disposed;

        public void UpdateWatchingAssetData(
            string watchingAssetCodename,
            string watchingChannelCodename,
            int channelId)
        {
            lock (dataUpdateLock)
            {
                // The current values must be copied before they are overwritten. For example, if A
                // is playing and B arrives, Last becomes A, Watching becomes B, and (B, A) is
                // emitted; the very first update emits a null last codename.
                LastWatchedAssetCodename = WatchingAssetCodename;
                LastWatchedChannelCodename = WatchingChannelCodename;
                LastWatchedChannelId = WatchingChannelId;

                WatchingAssetCodename = watchingAssetCodename;
                WatchingChannelCodename = watchingChannelCodename;
                WatchingChannelId = channelId;

                // OnNext runs inside the lock, so subscribers are called while it is held and
                // receive changes in update order.
                watchingAssetChanged.OnNext((watchingAssetCodename, LastWatchedAssetCodename));
            }
        }

        public void UpdateWatchingTileIfExist(IEnumerable<ITileWithPlayableContent> tiles)
        {
            // Matches against the current codename. A null list does nothing, only the first match
            // is flagged, and flags on other tiles are left as they are.
            var watchingTile = tiles?.FirstOrDefault(x => x.Codename == WatchingAssetCodename);
            if (watchingTile != null)
            {
                watchingTile.IsWatched = true;
            }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            // The flag turns repeated Dispose calls into no-ops, so the subject is completed and
            // disposed only once.
            if (disposed) return;

            disposed = true;

            if (disposing)
            {
                watchingAssetChanged.OnCompleted();
                watchingAssetChanged.Dispose();
            }
        }
    }
}
