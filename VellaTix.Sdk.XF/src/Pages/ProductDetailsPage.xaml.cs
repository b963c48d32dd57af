/*
 * Builds the product details page by fetching a controller through the dependency lookup, passing
 * it the caller's parameters, and binding the page to that controller.
 */
using VellaTix.Sdk.XF.Controllers;
using VellaTix.Sdk.XF.Models;
using VellaTix.Sdk.XF.Views;
using VellaTix.Sdk.XF.Extensions;

namespace VellaTix.Sdk.XF.Pages
{
    public partial class ProductDetailsPage : BaseContentPage, IRemoveCastFromNavigation
    {
        public ProductDetailsPage(ProductDetailsParametersModel productDetailsParametersModel)
        {
            InitializeComponent();

            AnalyticsPageName = "Product details screen";

            var productDetailsController = GetDependency<ProductDetailsController>();
            // Parameters are set before the controller becomes the binding context, so bindings
            // first evaluate against a configured controller.
            productDetailsController.SetParameter(productDetailsParametersModel);

            BindingContext = productDetailsController;
        }
    }
}
