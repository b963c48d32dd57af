/*
 * A list cell that loads its layout from XAML and restarts its activity indicator each time the
 * cell appears.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using VellaTix.Sdk.XF.DordenorGridViewControl;

namespace VellaTix.Sdk.XF.Tiles.ViewCells
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class IndicatorCell : FastCell
    {
        protected override void InitializeCell()
        {
            InitializeComponent();
        }

        public override void OnCellAppearing()
        {
            base.OnCellAppearing();
            // Setting both properties to false first makes the following true assignments real
            // value changes, so the indicator is shown and started again even if it was already
            // on.
            Indicator.IsRunning = false;
            Indicator.IsVisible = false;
            Indicator.IsRunning = true;
            Indicator.IsVisible = true;
        }
    }
}
