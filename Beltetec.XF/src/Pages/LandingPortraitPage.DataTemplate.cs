/*
 * Builds the visual tree for one list item in code. It makes a two-row grid holding a cached image
 * across both rows, a gradient overlay on the lower row, and a bound title label over both rows.
 * Colors and the label style are looked up by key through FindResource, which checks parentValues
 * first and then the application's resources.
 */
using FFImageLoading.Forms;
using VellaTix.Sdk.XF.Controls;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Beltetec.XF.Pages
{
    public partial class LandingPortraitPage : global::VellaTix.Sdk.XF.Pages.BaseContentPage
    {
        private sealed partial class ItemTemplateFactory
        {
            internal object LoadDataTemplate()
            {
                var grid = new Grid
                {
                    IsClippedToBounds = true
                };
                // Two equal star rows split the item's height in half, so the overlay covers
                // exactly the bottom half.
                grid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Star });
                grid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Star });

                var image = new CachedImage();
                Grid.SetRowSpan(image, 2);
                image.Aspect = Aspect.AspectFill;
                // Decodes the image at its displayed size instead of full resolution, which saves
                // memory in long lists.
                image.DownsampleToViewSize = true;
                image.HorizontalOptions = LayoutOptions.Fill;
                image.LoadingPlaceholder = ImageSource.FromFile("placeholder.png");
                image.SetBinding(CachedImage.SourceProperty, "ImageUrl");
                image.VerticalOptions = LayoutOptions.Fill;
                grid.Children.Add(image);

                var overlay = new GradientBoxView();
                Grid.SetRow(overlay, 1);
                overlay.EndColor = (Color)FindResource("ColorOverlay50");
                // The gradient runs from transparent at the top to the overlay color at the
                // bottom, darkening the area behind the title.
                overlay.StartColor = (Color)FindResource("ColorTransparent");
                grid.Children.Add(overlay);

                var title = new Label();
                Grid.SetRowSpan(title, 2);
                title.Margin = new Thickness(16d);
                title.HorizontalOptions = LayoutOptions.Start;
                title.HorizontalTextAlignment = TextAlignment.Start;
                title.Style = (Style)FindResource("LabelRoboto16Regular");
                title.SetBinding(Label.TextProperty, "Title");
                title.TextColor = (Color)FindResource("ColorOverlayContrast");
                // Spanning both rows with End alignment keeps the text at the bottom edge, inset
                // 16 units, over the darkened half.
                title.VerticalOptions = LayoutOptions.End;
                grid.Children.Add(title);

                return grid;
            }

            private object FindResource(string key)
            {
                // Searches in order, and the first element whose Resources has the key wins, so
                // these entries shadow application-wide ones.
                foreach (var parent in parentValues)
                {
                    if (parent is VisualElement element && element.Resources != null && element.Resources.TryGetValue(key, out var value))
                    {
                        return value;
                    }
                }

                object applicationValue = null;
                if (Application.Current?.Resources != null && Application.Current.Resources.TryGetValue(key, out applicationValue))
                {
                    return applicationValue;
                }

                // A key found nowhere throws, so template creation stops at the first missing
                // resource.
                throw new XamlParseException($"StaticResource not found for key {key}", (System.Xml.IXmlLineInfo)null);
            }
        }
    }
}
