using VellaTix.Sdk.Abstractions.Models;

namespace VellaTix.Sdk.Portable.Models
{
    /// <summary>The tile a banner points to (id, type, codename for navigation) and its title.</summary>
    public class BannerContentModel : BaseTileModel, IBannerContentModel
    {
        public string Title { get; set; }
    }
}
