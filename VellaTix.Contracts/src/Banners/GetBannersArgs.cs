namespace Dordenor.Video.Banners.Contracts.Messages
{
    /// <summary>
    /// Asks for the banners of one slot.
    /// </summary>
    public class GetBannersArgs
    {
        public string Token { get; set; }

        public string PlatformCodename { get; set; }

        public string SlotCodename { get; set; }
    }
}
