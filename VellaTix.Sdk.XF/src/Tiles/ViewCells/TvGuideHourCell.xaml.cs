/*
 * Defines a FastCell subclass whose layout comes from compiled XAML, loaded in its InitializeCell
 * override.
 */
using VellaTix.Sdk.Abstractions.LiveData;
using VellaTix.Sdk.XF.DordenorGridViewControl;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace VellaTix.Sdk.XF.Tiles.ViewCells
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class TvGuideHourCell : FastCell
    {
        protected override void InitializeCell()
        {
            // Builds the cell's views from this class's XAML markup.
            InitializeComponent();
        }
    }
}
