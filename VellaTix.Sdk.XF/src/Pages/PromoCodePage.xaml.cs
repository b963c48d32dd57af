/*
 * Loads the promo code page's XAML and binds it to a PromoCodeController fetched through
 * GetDependency.
 */
using VellaTix.Sdk.XF.Controllers;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace VellaTix.Sdk.XF.Pages
{
    public partial class PromoCodePage : BaseContentPage
    {
        public PromoCodePage()
        {
            InitializeComponent();
            var viewModel = this.GetDependency<PromoCodeController>();
            // Setting the context after InitializeComponent lets the XAML-declared bindings
            // resolve against this controller.
            this.BindingContext = viewModel;
        }
    }
}
