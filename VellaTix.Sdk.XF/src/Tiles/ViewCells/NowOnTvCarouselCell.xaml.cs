/*
 * Carousel cell whose InitializeCell override loads its build-time-compiled XAML layout.
 */
using VellaTix.Sdk.XF.DordenorGridViewControl;
using Xamarin.Forms.Xaml;

namespace VellaTix.Sdk.XF.Tiles.ViewCells
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class NowOnTvCarouselCell : FastCell
    {
        protected override void InitializeCell()
        {
            // Builds the controls declared in the matching XAML file.
            this.InitializeComponent();
        }
    }
}
