/*
 * Sets up a grid cell that hosts a nested grid view and, each time it appears, colors its gradient
 * background from app-wide resources before running the base appearance logic.
 */
using VellaTix.Sdk.Abstractions;
using VellaTix.Sdk.XF.Controls;
using VellaTix.Sdk.XF.DordenorGridViewControl;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace VellaTix.Sdk.XF.Tiles.ViewCells
{
    public partial class RecommendationsContainerCell : DordenorGridViewControl.FastCell
    {
        protected override void InitializeCell()
        {
            InitializeComponent();
            // Must follow InitializeComponent, because the XAML-named grid exists only once the
            // markup is loaded.
            NestedGridView = RecommendationGridView;
        }

        public override void OnCellAppearing()
        {
            // A missing resource key leaves the current color unchanged, and a value that is not a
            // Color makes the cast throw.
            if (Application.Current.Resources.TryGetValue("ColorPromoGradientStart", out object colorGradientStart))
            {
                GradientBoxView.StartColor = (Color)colorGradientStart;
            }

            if (Application.Current.Resources.TryGetValue("ColorPromoGradientEnd", out object colorGradientEnd))
            {
                GradientBoxView.EndColor = (Color)colorGradientEnd;
            }

            base.OnCellAppearing();
        }
    }
}
