using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using VellaTix.Sdk.Abstractions.Models;

namespace VellaTix.Sdk.XF.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class PlayerWatermarkView : TransparentGrid
    {
        public PlayerWatermarkView()
        {
            InitializeComponent();
        }

        protected override void OnPropertyChanged(string propertyName = null)
        {
            base.OnPropertyChanged(propertyName);
            // Runs when the bound IsVisible or the binding context changes, so the position is
            // reapplied each time the watermark is shown or bound.
            if (BindingContext is PlayerWatermarkModel watermark && (propertyName == "IsVisible" || propertyName == "BindingContext"))
            {
                // Star weights put the label's top-left corner at the percentage, e.g. PositionX
                // 30 gives columns 30* and 70*.
                FirstColumn.Width = new GridLength(watermark.PositionX, GridUnitType.Star);
                SecondColumn.Width = new GridLength(100 - watermark.PositionX, GridUnitType.Star);
                FirstRow.Height = new GridLength(watermark.PositionY, GridUnitType.Star);
                SecondRow.Height = new GridLength(100 - watermark.PositionY, GridUnitType.Star);
                InvalidateLayout();
            }
        }
    }
}
