/*
 * Builds a data template that shows each bound item's ImageUrl as a small cached image, with a
 * placeholder while it loads.
 */
using FFImageLoading.Forms;
using Xamarin.Forms;

namespace VellaTix.Sdk.XF.Pages
{
    public partial class LandingPortraitPage : BaseContentPage
    {
        private static DataTemplate CreateImageTemplate()
        {
            // The factory runs once for each realized item, so every item gets its own
            // CachedImage.
            return new DataTemplate(() =>
            {
                var image = new CachedImage
                {
                    WidthRequest = 77,
                    HeightRequest = 39,
                    DownsampleToViewSize = true,
                    HorizontalOptions = LayoutOptions.Center,
                    LoadingPlaceholder = "placeholder.png",
                    VerticalOptions = LayoutOptions.Center
                };
                // The string path resolves against each item's BindingContext at runtime.
                image.SetBinding(CachedImage.SourceProperty, "ImageUrl");
                return image;
            });
        }
    }
}
