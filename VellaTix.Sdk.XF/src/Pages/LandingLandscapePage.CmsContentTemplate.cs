/*
 * Builds one data-bound tile for the landscape landing page: a clipped two-row grid with a
 * full-height cached image, a gradient over the lower half and a bottom-aligned title. Colours and
 * the label style are looked up in the page's resources first, then in the application's.
 */
using FFImageLoading.Forms;
using VellaTix.Sdk.XF.Controls;
using Xamarin.Forms;

namespace VellaTix.Sdk.XF.Pages
{
    public partial class LandingLandscapePage : BaseContentPage
    {
        private View CreateLandscapeItemView()
        {
            var grid = new Grid { IsClippedToBounds = true };
            grid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(1, GridUnitType.Star) });
            grid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(1, GridUnitType.Star) });

            var image = new CachedImage
            {
                Aspect = Aspect.AspectFill,
                DownsampleToViewSize = true,
                HorizontalOptions = LayoutOptions.Fill,
                LoadingPlaceholder = ImageSource.FromFile("placeholder.png"),
                VerticalOptions = LayoutOptions.Fill
            };
            // Spanning both equal star rows makes the image fill the whole tile.
            Grid.SetRowSpan(image, 2);
            image.SetBinding(CachedImage.SourceProperty, "ImageUrl");
            grid.Children.Add(image);

            // Children draw in insertion order, so the gradient sits over the image and the title,
            // added last, sits over both.
            var overlay = new GradientBoxView
            {
                EndColor = (Color)FindLandscapeResource("ColorOverlay50"),
                StartColor = (Color)FindLandscapeResource("ColorTransparent")
            };
            Grid.SetRow(overlay, 1);
            grid.Children.Add(overlay);

            var title = new Label
            {
                Margin = new Thickness(16),
                HorizontalOptions = LayoutOptions.Start,
                HorizontalTextAlignment = TextAlignment.Start,
                Style = (Style)FindLandscapeResource("LabelRoboto16Regular"),
                TextColor = (Color)FindLandscapeResource("ColorOverlayContrast"),
                VerticalOptions = LayoutOptions.End
            };
            // The title spans both rows, but End alignment with the 16 margin keeps it at the
            // bottom edge.
            Grid.SetRowSpan(title, 2);
            title.SetBinding(Label.TextProperty, "Title");
            grid.Children.Add(title);

            return grid;
        }

        private object FindLandscapeResource(string key)
        {
            if (Resources != null && Resources.TryGetValue(key, out var value))
            {
                return value;
            }
            // Used when the page has no dictionary or the key is absent there.
            return Application.Current.Resources[key];
        }
    }
}
