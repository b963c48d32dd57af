/*
 * Code-behind for a cell deriving from FastCell, with its layout defined in XAML.
 */
using VellaTix.Sdk.XF.DordenorGridViewControl;

namespace VellaTix.Sdk.XF.Tiles.RealmViewCells
{
    public partial class CarouselAssetPhotoCell : FastCell
    {
        public CarouselAssetPhotoCell()
        {
        }

        /// <summary>
        /// The XAML layout loads here rather than in the empty constructor.
        /// </summary>
        protected override void InitializeCell()
        {
            InitializeComponent();
        }
    }
}
