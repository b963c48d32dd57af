using VellaTix.Sdk.Abstractions.Models;

namespace VellaTix.Sdk.XF.Models
{
    /// <summary>
    /// One picture tile of the landing page's grids (channel logo, hit poster, CMS promo).
    /// </summary>
    public class StaggeredGridCellModel : BaseModel
    {
        public string ImageUrl { get; set; }

        public string Title { get; set; }

        public string Genre { get; set; }

        public double ItemWidth { get; set; }

        public double ItemHeight { get; set; }
    }
}
