/*
 * Builds the view for each item in a list: an image, a title and a genre stacked vertically, each
 * bound by property name to the item set as binding context. The image size comes from the item's
 * ItemWidth and ItemHeight, so each item sets its own image size. Text colors follow the app's
 * light or dark theme.
 */
using FFImageLoading.Forms;
using VellaTix.Sdk.XF.MarkupExtensions;
using VellaTix.Sdk.XF.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace VellaTix.Sdk.XF.Pages
{
    public partial class LandingLandscapePage : BaseContentPage
    {
        private DataTemplate CreateItemTemplate()
        {
            // The factory lambda runs each time the list needs a new item view, so every item gets
            // its own views, and the resources are looked up again each time.
            return new DataTemplate(() =>
            {
                var layout = new StackLayout();

                // Each cast requires its resource key to resolve to a value of that type, or
                // creating the item throws. AspectFill crops the image to fill its box, and
                // downsampling keeps the decoded size near the bound size. The placeholder file
                // shows until the ImageUrl source loads.
                var image = new CachedImage
                {
                    Aspect = Aspect.AspectFill,
                    BackgroundColor = (Color)FindResource("ColorPrimary"),
                    DownsampleToViewSize = true,
                    HorizontalOptions = LayoutOptions.Center,
                    LoadingPlaceholder = ImageSource.FromFile("placeholder.png"),
                    VerticalOptions = LayoutOptions.Center
                };
                image.SetBinding(VisualElement.WidthRequestProperty, "ItemWidth");
                image.SetBinding(VisualElement.HeightRequestProperty, "ItemHeight");
                image.SetBinding(CachedImage.SourceProperty, "ImageUrl");
                layout.Children.Add(image);

                var titleLabel = new Label
                {
                    Margin = new Thickness(0, 8, 0, 0),
                    HorizontalOptions = LayoutOptions.Start,
                    HorizontalTextAlignment = TextAlignment.Start,
                    Style = (Style)FindResource("LabelRoboto16Regular"),
                    VerticalOptions = LayoutOptions.Start
                };
                titleLabel.SetBinding(Label.TextProperty, "Title");
                // The first color applies in the light theme and the second in dark mode.
                titleLabel.SetAppThemeColor(Label.TextColorProperty,
                    (Color)FindResource("ColorText"),
                    (Color)FindResource("ColorTextDarkMode"));
                layout.Children.Add(titleLabel);

                // The genre has no margin, so it sits right under the title, while the title keeps
                // an 8-unit gap below the image.
                var genreLabel = new Label
                {
                    Margin = new Thickness(0),
                    HorizontalOptions = LayoutOptions.Start,
                    HorizontalTextAlignment = TextAlignment.Start,
                    Style = (Style)FindResource("LabelRoboto14Regular"),
                    VerticalOptions = LayoutOptions.Start
                };
                genreLabel.SetBinding(Label.TextProperty, "Genre");
                genreLabel.SetAppThemeColor(Label.TextColorProperty,
                    (Color)FindResource("ColorTextLight"),
                    (Color)FindResource("ColorTextLightDarkMode"));
                layout.Children.Add(genreLabel);

                return layout;
            });
        }

    }
}
