/*
 * Builds a page bound to an agreements controller obtained as a dependency, which is first told
 * whether settings opened the page.
 */
using VellaTix.Sdk.XF.Controllers;
using Xamarin.Forms;

namespace VellaTix.Sdk.XF.Pages {
  
  public partial class AgreementsIosPage: BaseContentPage {
    
    private readonly AgreementsController agreementsController;
    
    public AgreementsIosPage(bool navigatedFromSettings = false) { 
      agreementsController = this.GetDependency<AgreementsController>();
      agreementsController.SetParameter(navigatedFromSettings);
      // Set before InitializeComponent, so the XAML bindings start against the configured
      // controller.
      BindingContext = agreementsController;
      
      InitializeComponent();
      
      AnalyticsPageName = "Agreements screen";
    }
  }
}
