/*
 * Builds the item template for the landscape landing page's CMS content. Each item is a clipped
 * two-row grid with three layers: a cached image covering the whole cell, a gradient overlay on
 * the lower half, and a title aligned to the bottom. The image binds to ImageUrl and the title
 * binds to Title. Colors and the label style come from FindResource, which checks page resources
 * before application resources.
 */
using FFImageLoading.Forms;
using VellaTix.Sdk.XF.Controls;
using VellaTix.Sdk.XF.Pages;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Beltetec.XF.Pages
{
    public partial class LandingLandscapePage : BaseContentPage
    {
        /// <summary>
        /// The lambda builds a new view tree each time the template creates content.
        /// </summary>
        private DataTemplate CreateItemTemplate() => new DataTemplate(() =>
        {
            var grid = new Grid { IsClippedToBounds = true };
            // Two equal star rows split the height in half, and the overlay occupies only the
            // lower row.
            grid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Star });
            grid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Star });

            var image = new CachedImage
            {
                Aspect = Aspect.AspectFill,
                DownsampleToViewSize = true,
                HorizontalOptions = LayoutOptions.Fill,
                LoadingPlaceholder = (ImageSource)new FFImageLoading.Forms.ImageSourceConverter().ConvertFromInvariantString("placeholder.png"),
                VerticalOptions = LayoutOptions.Fill
            };
            // Spanning both rows lets the image fill the whole cell behind the overlay.
            Grid.SetRowSpan(image, 2);
            image.SetBinding(CachedImage.SourceProperty, "ImageUrl");
            grid.Children.Add(image);

            var overlay = new GradientBoxView
            {
                EndColor = (Color)FindResource("ColorOverlay50"),
                StartColor = (Color)FindResource("ColorTransparent")
            };
            Grid.SetRow(overlay, 1);
            grid.Children.Add(overlay);

            var title = new Label
            {
                Margin = new Thickness(16),
                HorizontalOptions = LayoutOptions.Start,
                HorizontalTextAlignment = TextAlignment.Start,
                Style = (Style)FindResource("LabelRoboto16Regular"),
                TextColor = (Color)FindResource("ColorOverlayContrast"),
                VerticalOptions = LayoutOptions.End
            };
            // The title spans both rows and has End vertical alignment, so it sits at the bottom
            // over the darker end of the gradient.
            Grid.SetRowSpan(title, 2);
            title.SetBinding(Label.TextProperty, "Title");
            grid.Children.Add(title);

            return grid;
        });

        private object FindResource(string key)
        {
            // A key found in the page's own dictionary takes precedence over the application-wide
            // dictionary.
            if (Resources != null && Resources.TryGetValue(key, out var value))
                return value;
            return Application.Current.Resources[key];
        }
    }
}
