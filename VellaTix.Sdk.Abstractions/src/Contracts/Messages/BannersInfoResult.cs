/*
 * Tells whether the banner slot with the given codename has any banners.
 */
namespace VellaTix.Sdk.Abstractions.Contracts.Messages
{
    public class BannersInfoResult
    {
        public string SlotCodename { get; set; }
        public bool HasBanners { get; set; }
    }
}
