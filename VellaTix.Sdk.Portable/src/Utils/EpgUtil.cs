using System;
using VellaTix.Sdk.Abstractions.Data;
using VellaTix.Sdk.Abstractions.Models;

namespace VellaTix.Sdk.Portable.Utils
{
    /// <summary>
    /// Where a programme stands against the server clock (past, live, future), how far it has
    /// run, and which play button it shows.
    /// </summary>
    public static class EpgUtil
    {
        public static bool CheckIfAssetIsCurrent(DateTimeOffset start, DateTimeOffset stop)
        {
            return CheckIfAssetIsCurrent(ServerTime.Now, start, stop);
        }

        public static bool CheckIfAssetIsCurrent(DateTimeOffset now, DateTimeOffset start, DateTimeOffset stop)
        {
            return start <= now && now < stop;
        }

        public static AssetType GetAssetType(DateTimeOffset start, DateTimeOffset stop)
        {
            return GetAssetType(ServerTime.Now, start, stop);
        }

        public static AssetType GetAssetType(DateTimeOffset now, DateTimeOffset start, DateTimeOffset stop)
        {
            if (now < start)
            {
                return AssetType.EpgFuture;
            }

            return now < stop ? AssetType.EpgLive : AssetType.EpgPast;
        }

        /// <summary>
        /// Seconds of the programme already run: 0 before its start, its whole length after its end.
        /// </summary>
        public static double GetProgressValue(DateTimeOffset start, DateTimeOffset stop)
        {
            var duration = (stop - start).TotalSeconds;
            var elapsed = (ServerTime.Now - start).TotalSeconds;
            return Math.Max(0, Math.Min(duration, elapsed));
        }

        /// <summary>
        /// The button of a tile from its permissions (set before) and its place in time.
        /// </summary>
        public static PlayButtonType CalculatePlayButtonType(ITileWatchingStatus model, bool isUserLoggedIn)
        {
            if (model == null || !model.IsPlaySectionVisible)
            {
                return PlayButtonType.None;
            }

            var assetType = (model as IAssetType)?.AssetType ?? AssetType.Vod;
            if (assetType == AssetType.EpgFuture)
            {
                return PlayButtonType.None;
            }

            if (!model.CanPlay)
            {
                return PlayButtonType.Unavailable;
            }

            switch (assetType)
            {
                case AssetType.EpgLive:
                    return PlayButtonType.Live;
                case AssetType.EpgPast:
                    return PlayButtonType.Past;
                default:
                    return PlayButtonType.Vod;
            }
        }
    }
}
