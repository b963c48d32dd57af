/*
 * Builds the visual for one content item as a two-row grid: a full-height image bound to ImageUrl,
 * a gradient over the lower half, and a Title label at the bottom edge. Later children draw over
 * earlier ones.
 */
using System.Runtime.CompilerServices;
using FFImageLoading.Forms;
using VellaTix.Sdk.XF.Behaviors;
using VellaTix.Sdk.XF.Controls;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace VellaTix.Sdk.XF.Pages
{
    public partial class LandingPortraitPage : BaseContentPage
    {
        private Grid LoadItemTemplate()
        {
            var grid = new Grid { IsClippedToBounds = true };
            // The two equal star rows split the height in half. The gradient fills only row 1, so
            // it covers the lower half.
            grid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Star });
            grid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Star });

            var image = new CachedImage
            {
                Aspect = Aspect.AspectFill,
                DownsampleToViewSize = true,
                HorizontalOptions = LayoutOptions.Fill,
                LoadingPlaceholder = ImageSource.FromFile("placeholder.png"),
                VerticalOptions = LayoutOptions.Fill
            };
            // Spanning both rows makes the image fill the whole cell behind the other children.
            Grid.SetRowSpan(image, 2);
            image.SetBinding(CachedImage.SourceProperty, "ImageUrl");
            grid.Children.Add(image);

            var gradient = new GradientBoxView();
            Grid.SetRow(gradient, 1);
            // The casts assume these resources resolve to Color values.
            gradient.EndColor = (Color) FindResource("ColorOverlay50");
            gradient.StartColor = (Color) FindResource("ColorTransparent");
            grid.Children.Add(gradient);

            var title = new Label
            {
                Margin = new Thickness(16),
                HorizontalOptions = LayoutOptions.Start,
                HorizontalTextAlignment = TextAlignment.Start
            };
            // Spanning both rows with VerticalOptions End pins the title to the bottom, above the
            // gradient.
            Grid.SetRowSpan(title, 2);
            title.Style = (Style) FindResource("LabelRoboto16Regular");
            title.SetBinding(Label.TextProperty, "Title");
            title.TextColor = (Color) FindResource("ColorOverlayContrast");
            title.VerticalOptions = LayoutOptions.End;
            grid.Children.Add(title);

            return grid;
        }

    }
}
