/*
 * Loads the cell's XAML layout, then binds its Grid to the model of the current product
 * controller, found through the navigation service, if there is one.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Autofac;
using VellaTix.Sdk.Portable.Infrastructure;
using VellaTix.Sdk.XF.Controllers;
using VellaTix.Sdk.XF.Services;

namespace VellaTix.Sdk.XF.Tiles.ViewCells
{
    public partial class FiltersControlCell : VellaTix.Sdk.XF.DordenorGridViewControl.FastCell
    {
        protected override void InitializeCell ()
        {
            // Must run first so that the Grid field exists before its binding context is set
            // below.
            InitializeComponent();

            using (var scope = AppContainer.Container.BeginLifetimeScope())
            {
                // ResolveOptional returns null when no navigation service is registered; the
                // null-conditional check then skips binding and leaves the Grid's binding context
                // unchanged.
                var navigationService = scope.ResolveOptional<INavigationService>();
     
                if (navigationService?.CurrentController is ProductViewModel controller)
                {
                    Grid.BindingContext = controller.Model;
                }
            }
        }
	}
}
