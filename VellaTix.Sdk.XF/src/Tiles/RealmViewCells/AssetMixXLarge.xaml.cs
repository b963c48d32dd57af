/*
 * Grid cell whose XAML-declared layout is built when the base FastCell calls InitializeCell.
 */
using VellaTix.Sdk.Abstractions.LiveData;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace VellaTix.Sdk.XF.Tiles.RealmViewCells
{
    public partial class AssetMixXLarge : XF.DordenorGridViewControl.FastCell
    {
        protected override void InitializeCell()
        {
            // Builds the controls declared in the paired XAML markup.
            InitializeComponent();
        }
    }
}
