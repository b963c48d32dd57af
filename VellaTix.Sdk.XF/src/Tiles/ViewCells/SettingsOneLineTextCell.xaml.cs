/*
 * XAML-backed row that, once its binding context becomes a SettingsCellModel, gives its label that
 * model's light-mode and dark-mode text colors.
 */
using VellaTix.Sdk.XF.Tiles.Models;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace VellaTix.Sdk.XF.Tiles.ViewCells
{
  public partial class SettingsOneLineTextCell : StackLayout
  {
    public SettingsOneLineTextCell()
    {
      InitializeComponent();
    }

    protected override void OnBindingContextChanged()
    {
      base.OnBindingContextChanged();

      // Any other context, including null, leaves the label's current color untouched.
      if (this.BindingContext is not SettingsCellModel model) return;
      Label.SetAppThemeColor(Label.TextColorProperty, model.TextColor, model.TextColorDarkMode);
    }
  }
}
