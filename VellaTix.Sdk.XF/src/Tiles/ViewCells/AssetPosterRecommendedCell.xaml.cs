/*
 * A StackLayout whose child views are built from its XAML markup.
 */
using VellaTix.Sdk.Abstractions.LiveData;
using VellaTix.Sdk.XF.Tiles.RealmViewCells;
using Xamarin.Forms;

namespace VellaTix.Sdk.XF.Tiles.ViewCells
{
    public partial class AssetPosterRecommended : StackLayout
    {
        public AssetPosterRecommended()
        {
            // Must run first; x:Name fields stay null until it has run.
            InitializeComponent();
        }
    }
}
