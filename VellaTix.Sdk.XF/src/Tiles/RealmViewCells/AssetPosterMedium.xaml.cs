/*
 * A FastCell subclass whose cell setup loads its XAML layout through the generated
 * InitializeComponent call.
 */
using VellaTix.Sdk.Abstractions.LiveData;
using VellaTix.Sdk.XF.DordenorGridViewControl;
using Xamarin.Forms;

namespace VellaTix.Sdk.XF.Tiles.RealmViewCells
{
    public partial class AssetPosterMedium : FastCell
    {
        protected override void InitializeCell() => InitializeComponent();

        /// <summary>
        /// The constructor does no setup, so the XAML layout is loaded only when InitializeCell
        /// runs.
        /// </summary>
        public AssetPosterMedium()
        {
        }
    }
}
