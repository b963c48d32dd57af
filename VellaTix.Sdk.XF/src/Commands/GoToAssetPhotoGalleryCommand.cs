/*
 * Opens the photo gallery modal for the asset shown on the current screen, starting at the image
 * URL passed in as the command parameter.
 */
using System.Threading.Tasks;
using VellaTix.Sdk.Portable.Commands;
using VellaTix.Sdk.XF.Pages;
using VellaTix.Sdk.XF.Services;
using VellaTix.Sdk.XF.ViewModels;

namespace VellaTix.Sdk.XF.Commands
{
    public class GoToAssetPhotoGalleryCommand : AsyncCommand<object>
    {
        private readonly INavigationService navigationService;

        public GoToAssetPhotoGalleryCommand(INavigationService navigationService)
        {
            this.navigationService = navigationService;
        }

        public override async Task ExecuteAsync(object assetImageUrl)
        {
            // Nothing happens unless the current controller is a BaseAssetViewModel, because the
            // asset id comes from that view model's model rather than from the parameter.
            if (navigationService.CurrentController is BaseAssetViewModel viewModel)
            {
                // The parameter is typed as object and turned into a string, so it must not be
                // null.
                string url = assetImageUrl.ToString();
                await navigationService.NavigationModals.OpenModalAsync(
                    "AssetPhotoGallery",
                    new AssetPhotoGalleryPageArgs
                    {
                        AssetId = viewModel.Model.CurrentAssetId,
                        SelectedUrl = url
                    });
            }
        }
    }
}
