/*
 * Banner result extended with a tile id, and a response that returns one slot and its banners.
 */
using Dordenor.Video.Banners.Contracts.Messages;
using System.Collections.Generic;

namespace VellaTix.Contracts.Messages
{
    public class VellaTixBannerResult : BannerResult
    {
        /// <summary>
        /// Starts CustomAttributes as an empty dictionary, so entries can be added at once.
        /// </summary>
        public VellaTixBannerResult()
        {
            CustomAttributes = new Dictionary<string, object>();
        }
        public string TileId { get; set; }
    }
    public class VellaTixGetBannersResponse : Dordenor.Common.ServiceResponse
    {
        public SlotResult Slot { get; set; }
        public List<VellaTixBannerResult> Banners { get; set; }
    }
}
