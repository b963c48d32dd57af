/*
 * A FastCell whose layout is defined in XAML compiled at build time.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using VellaTix.Sdk.Abstractions.LiveData;
using VellaTix.Sdk.XF.DordenorGridViewControl;

namespace VellaTix.Sdk.XF.Tiles.RealmViewCells
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class AssetPhotoCell : FastCell
    {
        /// <summary>
        /// The XAML layout is loaded here, since the class declares no constructor.
        /// </summary>
        protected override void InitializeCell()
        {
            InitializeComponent();
        }
    }
}
