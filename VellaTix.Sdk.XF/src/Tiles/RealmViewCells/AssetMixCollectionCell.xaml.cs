/*
 * Ties this FastCell subclass to its XAML layout, which is compiled at build time, by loading that
 * markup in the InitializeCell override.
 */
using VellaTix.Sdk.Abstractions.LiveData;
using VellaTix.Sdk.XF.DordenorGridViewControl;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace VellaTix.Sdk.XF.Tiles.RealmViewCells
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class AssetMixCollectionCell : FastCell
    {
        /// <summary>
        /// The XAML-generated InitializeComponent builds this cell's visual tree.
        /// </summary>
        protected override void InitializeCell() => InitializeComponent();
    }
}
