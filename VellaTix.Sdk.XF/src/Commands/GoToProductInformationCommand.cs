/*
 * Opens the Product page for a product codename by wrapping the codename in product page
 * parameters.
 */
using System.Threading.Tasks;
using VellaTix.Sdk.Abstractions.Models.PageParameters;
using VellaTix.Sdk.Portable.Commands;
using VellaTix.Sdk.XF.Services;

namespace VellaTix.Sdk.XF.Commands
{
    public class GoToProductInformationCommand : AsyncCommand<string>
    {
        private readonly INavigationService navigationService;

        public GoToProductInformationCommand(INavigationService navigationService)
        {
            this.navigationService = navigationService;
        }

        public override async Task ExecuteAsync(string productCodename)
        {
            // The parameters carry the same "Product" page name that is used for navigation, and
            // the codename is passed through as given, even if null.
            var parameter = new ProductPageParameters("Product")
            {
                ProductCodename = productCodename
            };

            await navigationService.NavigationPages.NavigateToAsync("Product", parameter);
        }
    }
}
