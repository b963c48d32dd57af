using System.Collections.Generic;
using Dordenor.Video.Banners.Contracts.Messages;
using VellaTix.Contracts.Messages;

namespace VellaTix.Sdk.Abstractions.Data
{
    /// <summary>
    /// The banners of one slot, as the banners call returned them.
    /// </summary>
    public class BannersData
    {
        public BannersData(SlotResult slotResult, IList<VellaTixBannerResult> banners)
        {
            SlotResult = slotResult;
            Banners = banners;
        }

        public SlotResult SlotResult { get; }
        public IList<VellaTixBannerResult> Banners { get; }
    }
}
