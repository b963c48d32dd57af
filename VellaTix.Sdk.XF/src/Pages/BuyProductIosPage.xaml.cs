/*
 * Builds the purchase page by resolving a controller, giving it the product model, and binding the
 * page to that controller.
 */
using VellaTix.Sdk.Portable.Models;
using VellaTix.Sdk.XF.Controllers;
using VellaTix.Sdk.XF.Pages;
using Xamarin.Forms.Xaml;
using VellaTix.Sdk.XF.Controls;

namespace VellaTix.Sdk.XF.Pages
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class BuyProductIosPage
    {
        private readonly BuyProductController controller;

        public BuyProductIosPage(BuyProductModel buyProductModel)
            : base()
        {
            AnalyticsPageName = "Buy product screen";
            InitializeComponent();
            controller = GetDependency<BuyProductController>();
            // The model is passed in before the controller becomes the binding context, so the
            // first binding pass already sees it.
            controller.SetParameter(buyProductModel);
            BindingContext = controller;
        }
    }
}
