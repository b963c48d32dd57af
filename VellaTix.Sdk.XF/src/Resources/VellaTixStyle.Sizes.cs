using VellaTix.Sdk.Abstractions.Services;
using VellaTix.Sdk.Portable.Utils;
using VellaTix.Sdk.XF.Helpers;
using VellaTix.Sdk.XF.Resources.Colors;
using VellaTix.Sdk.XF.Services;
using Belberel.Social.Abstractions.Services;
using Xamarin.Forms;
using Xamarin.Forms.Shapes;

namespace VellaTix.Sdk.XF.Resources
{
    public partial class VellaTixStyle
    {
        // Channel logo size on the "now on TV" cells; CalleLinConstants.Sizes has no own entry, the
        // channel icon size of the asset pages is used.
        private const double NowOnTvChannelLogoWidth = VellaTix.Sdk.Portable.Infrastructure.CalleLinConstants.Sizes.AssetChannelIconWidth;
        private const double NowOnTvChannelLogoHeight = VellaTix.Sdk.Portable.Infrastructure.CalleLinConstants.Sizes.AssetChannelIconHeight;

        /// <summary>
        /// Holds the tile layout measurements for an item grid. Nothing here checks TilesPerRow and
        /// TileWidth against CollectionGridWidth.
        /// </summary>
        class SizesForCollection
        {
            public int TilesPerRow { get; set; }
            public double LeftRightMargin { get; set; }
            public double CollectionGridWidth { get; set; }
            public double TileWidth { get; set; }
        }
    }
}
