/*
 * Defines a cell whose content is the layout declared in its paired XAML file, loaded when
 * InitializeCell runs.
 */
using System.Runtime.CompilerServices;
using FFImageLoading.Forms;
using VellaTix.Sdk.XF.DordenorGridViewControl;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace VellaTix.Sdk.XF.Tiles.RealmViewCells
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class CarouselAssetPosterCell : FastCell
    {
        protected override void InitializeCell()
        {
            // Without this call, the cell gets none of the views declared in its XAML.
            InitializeComponent();
        }
    }
}
