/*
 * Gives a view cell, a partial class based on FastCell and marked with its XAML file path, a
 * public parameterless constructor.
 */
using VellaTix.Sdk.XF.DordenorGridViewControl;
using Xamarin.Forms.Xaml;

namespace VellaTix.Sdk.XF.Tiles.ViewCells
{
    [XamlFilePath("Tiles/RealmViewCells/TvGuideChannelAssetCell.xaml")]
    public partial class TvGuideChannelAssetCell : FastCell
    {
        /// <summary>
        /// The empty body adds no setup beyond the base constructor and any field initializers.
        /// </summary>
        public TvGuideChannelAssetCell()
        {
        }
    }
}
