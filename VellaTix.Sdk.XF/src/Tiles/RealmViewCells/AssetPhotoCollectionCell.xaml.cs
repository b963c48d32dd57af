/*
 * Code-behind for a XAML-defined FastCell; its initialization override loads the markup that
 * builds the cell's controls.
 */
using VellaTix.Sdk.Abstractions.LiveData;
using VellaTix.Sdk.XF.DordenorGridViewControl;
using Realms;
using Xamarin.Forms.Xaml;

namespace VellaTix.Sdk.XF.Tiles.RealmViewCells
{
    public partial class AssetPhotoCollectionCell : FastCell
    {
        protected override void InitializeCell()
        {
            InitializeComponent();
        }
    }
}
