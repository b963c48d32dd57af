using System.Collections.Generic;
using VellaTix.Sdk.Abstractions.Models;
using Xamarin.Forms;

namespace VellaTix.Sdk.XF.Models
{
    /// <summary>
    /// What the landing page (guest start page) shows: the banner, the channel logos, the hits,
    /// the CMS promos and the join-us section, with the tile sizes computed for the screen.
    /// </summary>
    public class LandingPageModel : BaseModel
    {
        public string BannerTitle { get; set; }

        public string BannerDescription { get; set; }

        public string BannerImageUrl { get; set; }

        /// <summary>
        /// The page scrolls (the banner then heads the sections) once a section below the banner
        /// has something to show; until then the banner stands alone.
        /// </summary>
        public bool IsScrolledEnabled => IsChannelsSectionVisible || IsHitSectionVisible || IsCmsContentsSectionVisible || IsJoinUsSectionVisible;

        public IEnumerable<StaggeredGridCellModel> Channels { get; set; }

        public double ChannelWidth { get; set; } = 77;

        public double ChannelHeight { get; set; } = 39;

        public bool IsChannelsSectionVisible { get; set; }

        public IEnumerable<StaggeredGridCellModel> Hits { get; set; }

        public int HitsWidth { get; set; }

        public int HitsHeight { get; set; }

        public Thickness HitsMargin { get; set; } = new Thickness(10, 0);

        public double HitsSpacing { get; set; } = 8;

        public bool IsHitSectionVisible { get; set; }

        public IEnumerable<StaggeredGridCellModel> CmsContents { get; set; }

        public double CmsContentsWidth { get; set; }

        public double CmsContentsHeight { get; set; }

        public bool IsCmsContentsSectionVisible { get; set; }

        public bool IsJoinUsSectionVisible { get; set; }

        public bool IsButtonJoinUsVisible { get; set; }

        public string JoinUsTitle { get; set; }

        public string JoinUsDescription { get; set; }

        public string JoinUsImageUrl { get; set; }
    }
}
