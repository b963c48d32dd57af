/*
 * A FastCell subclass that loads its compiled XAML layout in InitializeCell, not in its
 * constructor.
 */
using VellaTix.Sdk.XF.DordenorGridViewControl;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace VellaTix.Sdk.XF.Tiles.RealmViewCells
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class AssetPhotoXLarge : FastCell
    {

        protected override void InitializeCell()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Left empty, since InitializeCell builds the layout.
        /// </summary>
        public AssetPhotoXLarge()
        {
        }
    }
}
