/*
 * Builds the start arguments for a cast session from the player's state: content codename, user
 * token, device key, the content-acquire URL, timeshift flag and where to resume. When there is no
 * current asset or its codename is blank, the constructor returns early. In that case only the
 * defaults remain: volume 1, zero times and null strings.
 */
using VellaTix.Sdk.Abstractions.Data;
using VellaTix.Sdk.Abstractions.Models;
using VellaTix.Sdk.Portable.Extensions;
using System;

namespace VellaTix.Sdk.Portable.Models.Chromecast
{
    public class DordenorArgs
    {
        public string codename { get; set; }
        public string userToken { get; set; }
        public string deviceKey { get; set; }
        public string acquireContentUrl { get; set; }
        public double continueCurrentTime { get; set; } = 0.0;
        public double continueTimeshiftSeconds { get; set; }

        public int continueVolume { get; set; } = 1;

        public bool continueMuted { get; set; }

        public bool isTimeshiftable { get; set; }
        public string platformCodename { get; set; }

        public DordenorArgs(PlayerModel playerModel, string token, string appSettingsApiHost, string deviceId, string platformCodename, CastStartPositionData castStartPositionData)
        {
            // The asset item is disposed when this block ends. A missing GetCurrentAsset delegate
            // or a null item leads to the early return below.
            using (var assetItem = playerModel.GetCurrentAsset?.Invoke())
            {
                var assetLiveData = assetItem?.Item;
                if (string.IsNullOrWhiteSpace(assetLiveData?.Codename))
                    return;

                var codeName = assetLiveData.Codename;
                // For a channel, the live-channel codename replaces the asset's codename and may
                // be null.
                if (assetLiveData.AssetType == AssetType.Channel)
                    codeName = assetLiveData.ChannelLiveData?.Codename;

                this.codename = codeName;
                this.userToken = token;
                this.deviceKey = deviceId;
                this.continueCurrentTime = 0;
                this.continueTimeshiftSeconds = 0;
                this.isTimeshiftable = playerModel.TimeshiftModel.IsTimeshiftEnabled;
                // Appends "v1" and then "Player/AcquireContent" to the API host.
                this.acquireContentUrl = appSettingsApiHost.CombineUrl("v1").CombineUrl("Player/AcquireContent");
                this.platformCodename = platformCodename;

                if (playerModel.VideoType == VideoType.Vod)
                {
                    // For VOD the current time stays 0. The timeshift offset is used only when
                    // timeshift is on and cast position data exists.
                    this.continueTimeshiftSeconds = playerModel.TimeshiftModel.IsTimeshiftEnabled && castStartPositionData != null ? castStartPositionData.TimeshiftOffsetSeconds : 0;
                    return;
                }

                // Otherwise the resume time falls back in order: cast progress, then the start
                // position in seconds, then 0. For example, with no cast data and a 90-second
                // start position, it is 90.
                this.continueCurrentTime = (castStartPositionData?.Progress ?? playerModel.TimeModel.StartPositionSpan?.TotalSeconds) ?? 0;
            }
        }
    }
}
