/*
 * Builds a template that shows each bound item as a centred 77 by 39 cached image, loaded from the
 * item's ImageUrl with a local placeholder while it loads.
 */
using Xamarin.Forms;
using CachedImage = FFImageLoading.Forms.CachedImage;

namespace VellaTix.Sdk.XF.Pages
{
    public partial class LandingLandscapePage : BaseContentPage
    {
        private static DataTemplate CreateImageItemTemplate()
        {
            return new DataTemplate(() =>
            {
                var image = new CachedImage
                {
                    WidthRequest = 77,
                    HeightRequest = 39,
                    DownsampleToViewSize = true,
                    HorizontalOptions = LayoutOptions.Center,
                    LoadingPlaceholder = ImageSource.FromFile("placeholder.png"),
                    VerticalOptions = LayoutOptions.Center,
                };
                // This path string is resolved against each item at runtime, so renaming ImageUrl
                // on the item type breaks this binding without a compile error.
                image.SetBinding(CachedImage.SourceProperty, "ImageUrl");
                return image;
            });
        }
    }
}
