/*
 * Sends one analytics event for each 10% progress milestone of the current video asset. It
 * remembers which milestones were sent until NotifyAssetChange starts a new asset.
 */
using VellaTix.Sdk.Abstractions.Services;
using System;

namespace VellaTix.Sdk.Portable.Services.Implementations
{
    public class VideoProgressAnalitics : IVideoProgressAnalitics
    {
        protected readonly IAnalyticsService analyticsService;
        private string assetTitle;
        private bool[] progressThresholdsSent;

        public VideoProgressAnalitics(IAnalyticsService analyticsService)
        {
            this.analyticsService = analyticsService;
        }

        public void NotifyAssetChange(string assetTitle)
        {
            // There are ten flags, one for each milestone from 10 to 100, and they are cleared for
            // every new asset.
            progressThresholdsSent = new bool[10];
            this.assetTitle = assetTitle;                                 
        }

        public void TrySendVideoProgress(double percentageProgress)
        {
            // Convert.ToInt32 rounds to the nearest integer, with halves going to even, so 29.6
            // becomes 30 and maps to flag index 2.
            int intProgress = Convert.ToInt32(percentageProgress);
            // The null title check also keeps the flags array from being touched before
            // NotifyAssetChange has first created it.
            if (intProgress <= 0 || intProgress > 100 || assetTitle == null)
                return;

            if (intProgress % 10 == 0 && !progressThresholdsSent[intProgress/10 - 1])
            {
                progressThresholdsSent[intProgress/10 - 1] = true;
                analyticsService.SendEvent("player_video",
                    $"{"percent played"} {intProgress}", assetTitle);
            }
        }
    }
}
