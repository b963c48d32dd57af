using Realms;

namespace VellaTix.Sdk.Abstractions.LiveData
{
    /// <summary>
    /// Banner texts shown over a tile.
    /// </summary>
    [Preserve(AllMembers = true)]
    public class BannerLiveData : EmbeddedObject
    {
        public string Codename { get; set; }
        public string Text { get; set; }
        public string Genre { get; set; }
        public bool IsGradientVisible { get; set; }
        public string TileTitleLogoUrl { get; set; }
    }
}
