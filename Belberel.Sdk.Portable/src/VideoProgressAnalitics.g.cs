using VellaTix.Sdk.Abstractions.Services;
using System;

namespace Belberel.Sdk.Portable.Services.Implementations
{
    public class VideoProgressAnalitics : IVideoProgressAnalitics
    {

        #region Fields

        protected readonly IAnaliticsService analiticsService;

        private string assetTitle;
        private bool[] progressThresholdsSent;

        #endregion

        #region Public Functions

        public VideoProgressAnalitics(IAnaliticsService analiticsService)
        {
            this.analiticsService = analiticsService;
        }

        public void NotifyAssetChange(string assetTitle)
        {
            this.progressThresholdsSent = new bool[10];
            this.assetTitle = assetTitle;
        }

        public void TrySendVideoProgress(double percentageProgress)
        {
            var progressIntPart = Convert.ToInt32(percentageProgress);
            if (progressIntPart <= 0 || progressIntPart > 100 || this.assetTitle == null)
                return;
            if (progressIntPart % 10 == 0 && !this.progressThresholdsSent[(progressIntPart / 10) - 1])
            {
                this.progressThresholdsSent[(progressIntPart / 10) - 1] = true;
                this.analiticsService.SendEvent("player_video", string.Format("{0} {1}", "percent played", progressIntPart), this.assetTitle);
            }
        }

        #endregion
    }
}
