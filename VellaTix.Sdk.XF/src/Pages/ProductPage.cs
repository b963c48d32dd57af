/*
 * Builds a product page whose parameters start from the page definition's stored parameters, with
 * caller-supplied values merged over them. The result goes to a view model resolved as a
 * dependency, and this happens before the XAML is loaded. The view model also gets a callback that
 * scrolls the grid back to its first item.
 */
using VellaTix.Sdk.Abstractions.Helpers;
using VellaTix.Sdk.Abstractions.Models.PageParameters;
using VellaTix.Sdk.XF.Controllers;
using VellaTix.Sdk.XF.Controls;
using VellaTix.Sdk.XF.Helpers;
using VellaTix.Sdk.XF.DordenorGridViewControl;
using VellaTix.Sdk.XF.MarkupExtensions;
using Xamarin.CommunityToolkit.Extensions;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace VellaTix.Sdk.XF.Pages
{
    public partial class ProductPage : BaseTemplatedPage, IScrollContentToTop
    {
        #region Constructors

        public ProductPage(string productCodename) : this(new ProductPageParameters("Product") { ProductCodename = productCodename })
        {

        }

        public ProductPage(ProductPageParameters productParameters) : base("Product")
        {
            // When PageDefinition is null the constructor stops here, so no parameters, binding
            // context or XAML components are set up.
            if (PageDefinition == null)
                return;

            // The `as` cast gives null if the stored parameters are another type; the merge is
            // then skipped and the view model receives null.
            ProductPageParameters = PageDefinition.Data.Parameters?.ShallowCopy() as ProductPageParameters;

            if (productParameters != null)
                ProductPageParameters?.MergeParameters(productParameters);

            SetBindingContext(ProductPageParameters);
            InitializeComponent();
        }

        #endregion

        #region Properties

        public ProductPageParameters ProductPageParameters { get; }

        #endregion

        #region Methods

        protected virtual void SetBindingContext(ProductPageParameters parameters)
        {
            var viewModel = this.GetDependency<ProductViewModel>();

            viewModel.SetParameter(parameters);
            // Lets the view model trigger scrolling without referencing the page's grid directly.
            viewModel.ScrollToTop = ScrollContentToTop;

            BindingContext = viewModel;
        }

        public void ScrollContentToTop()
        {
            // Scrolls, with animation, to the item at index 0.
            GridView.ScrollToItemWithIndex(0, true);
        }

        #endregion
    }
}
