/*
 * Reports, for a banner slot named by its codename, whether it has banners.
 */
namespace VellaTix.Contracts.Messages
{
    public class BannersInfoResult
    {
        public string SlotCodename { get; set; }

        public bool HasBanners { get; set; }
    }
}
