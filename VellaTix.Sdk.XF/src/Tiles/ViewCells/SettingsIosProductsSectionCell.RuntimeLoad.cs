/*
 * Builds this grid's child views at run time by loading the XAML markup associated with its class.
 */
using Xamarin.Forms;

namespace VellaTix.Sdk.XF.Tiles.ViewCells {
  public partial class SettingsIosProductsSectionCell : Grid {
    private void __InitComponentRuntime() {
      // The type argument selects which class's XAML is applied to this instance.
      global::Xamarin.Forms.Xaml.Extensions.LoadFromXaml((global::Xamarin.Forms.Grid)this, typeof(global::VellaTix.Sdk.XF.Tiles.ViewCells.SettingsIosProductsSectionCell));
    }
  }
}
