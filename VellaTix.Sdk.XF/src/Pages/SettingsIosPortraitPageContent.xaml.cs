/*
 * Scrollable view whose layout comes from compiled XAML markup.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

 
namespace VellaTix.Sdk.XF.Pages {
  [XamlCompilation(XamlCompilationOptions.Compile)]
  public partial class SettingsIosPortraitPageContent : ScrollView {
    public SettingsIosPortraitPageContent () {
      // Creates the XAML-declared children; named elements stay null until this runs.
      InitializeComponent ();
    }
  }
}
