/*
 * Code-behind for a XAML grid cell whose markup loads in the InitializeCell override, not the
 * constructor.
 */
namespace VellaTix.Sdk.XF.Tiles.RealmViewCells
{
    public partial class AssetMixMedium : DordenorGridViewControl.FastCell
    {
        public AssetMixMedium()
        {
        }

        protected override void InitializeCell()
        {
            InitializeComponent();
        }
    }
}
