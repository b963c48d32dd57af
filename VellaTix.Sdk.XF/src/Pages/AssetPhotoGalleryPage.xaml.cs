/*
 * Resolves the gallery controller from the container, hands it the page arguments, binds it, and
 * opens the carousel at the selected photo.
 */
using System.Linq;
using VellaTix.Sdk.XF.Controllers;

namespace VellaTix.Sdk.XF.Pages
{
    public partial class AssetPhotoGalleryPage
    {
        public AssetPhotoGalleryPage(AssetPhotoGalleryPageArgs args)
        {
            InitializeComponent();

            AnalyticsPageName = "Asset photo gallery screen";

            var controller = GetDependency<AssetPhotoGalleryController>();
            controller.SetParameter(args);
            BindingContext = controller;

            // FindIndex gives -1 when no image URL matches SelectedUrl; Max clamps that to 0, so
            // the carousel opens on the first image.
            var initialPosition = System.Math.Max(0, controller.Model.PhotoGalleryImages.ToList().FindIndex(i => i.Url == args.SelectedUrl));

            carouselView.CurrentItem = controller.Model.PhotoGalleryImages.ElementAt(initialPosition);
            carouselView.Position = initialPosition;
        }
    }
}
