using Xamarin.Forms;

namespace VellaTix.Sdk.XF.Tiles.Extensions
{
    /// <summary>
    /// Layout values the tiles share.
    /// </summary>
    public static class Constants
    {
        /// <summary>
        /// Padding of the tile of the programme on air on the home page's guide; the same inset
        /// as a channel tile.
        /// </summary>
        public static readonly Thickness HomePageEpgCurrentPadding = new Thickness(8, 5, 8, 5);
    }
}
