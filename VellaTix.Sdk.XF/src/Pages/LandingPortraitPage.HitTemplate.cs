/*
 * Builds in code the view for one hit-list item: a cached, downsampled image whose size and source
 * come from bindings, with title and genre labels beneath it. Styles and colors are looked up by
 * key, first on the parent elements and then on the application, and the text colors switch
 * between light and dark theme values.
 */
using FFImageLoading.Forms;
using Xamarin.Forms;

namespace VellaTix.Sdk.XF.Pages
{
    public partial class LandingPortraitPage : BaseContentPage
    {
        private sealed partial class HitItemTemplate
        {
            /// <summary>
            /// Each call returns a new StackLayout, so every item gets its own view tree. The
            /// bindings read ItemWidth, ItemHeight, ImageUrl, Title and Genre from the item's
            /// BindingContext.
            /// </summary>
            internal object LoadDataTemplate()
            {
                var layout = new StackLayout();

                // Every resource key must resolve to a value of the cast type; a missing Color key
                // makes the unboxing cast throw.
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
                    Margin = new Thickness(0d, 8d, 0d, 0d),
                    HorizontalOptions = LayoutOptions.Start,
                    HorizontalTextAlignment = TextAlignment.Start,
                    Style = (Style)FindResource("LabelRoboto16Regular"),
                    VerticalOptions = LayoutOptions.Start
                };
                titleLabel.SetBinding(Label.TextProperty, "Title");
                // The first color applies in the light theme and the second in the dark theme, and
                // the label updates when the app theme changes.
                titleLabel.SetAppThemeColor(Label.TextColorProperty,
                    (Color)FindResource("ColorText"),
                    (Color)FindResource("ColorTextDarkMode"));
                layout.Children.Add(titleLabel);

                var genreLabel = new Label
                {
                    Margin = new Thickness(0d),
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
            }

            /// <summary>
            /// Parents are searched in order, so the first one that defines the key wins. The
            /// application's resources are the fallback, and null means no source has the key.
            /// </summary>
            private object FindResource(string key)
            {
                if (parentValues != null)
                {
                    foreach (var parent in parentValues)
                    {
                        // (Xamarin.Forms keeps IResourcesProvider internal: the element's own
                        // Resources are read, which creates an empty dictionary when none exists yet.)
                        if (parent is VisualElement provider
                            && provider.Resources.TryGetValue(key, out var value))
                        {
                            return value;
                        }
                    }
                }

                // Application.Current can be null, so it is checked before its resources are read.
                if (Application.Current != null && Application.Current.Resources.TryGetValue(key, out var appValue))
                {
                    return appValue;
                }

                return null;
            }
        }
    }
}
