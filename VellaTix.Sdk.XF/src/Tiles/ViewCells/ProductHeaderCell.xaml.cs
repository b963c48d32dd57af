/*
 * Builds the cell from its compiled XAML, then binds StackLayout to the product header data, but
 * only when the navigation service's current controller is a ProductViewModel.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Autofac;
using VellaTix.Sdk.Portable.Infrastructure;
using VellaTix.Sdk.XF.Controllers;

using VellaTix.Sdk.XF.DordenorGridViewControl;
using VellaTix.Sdk.XF.Controls;
using VellaTix.Sdk.XF.Services;
using VellaTix.Sdk.XF.MarkupExtensions;
using System.ComponentModel;

namespace VellaTix.Sdk.XF.Tiles.ViewCells
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ProductHeaderCell : FastCell
    {
        protected override void InitializeCell()
        {
            // This must run first so that StackLayout exists before its binding context is set.
            InitializeComponent();
            using (var scope = ((ILifetimeScope)AppContainer.Container).BeginLifetimeScope())
            {
                // If no navigation service is registered, or the controller is another type, the
                // binding is skipped.
                if (scope.ResolveOptional<INavigationService>()?.CurrentController is ProductViewModel tvc)
                {
                    StackLayout.BindingContext = tvc.Model.ProductHeaderModel;
                }
            }
        }
    }
}
