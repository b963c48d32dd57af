/*
 * Builds the row template for the promo code list: each row shows an item's Name in a label, with
 * its style and colours looked up first on the page, then on the application.
 */
using Xamarin.Forms;

namespace VellaTix.Sdk.XF.Pages
{
    public partial class PromoCodePage : BaseContentPage
    {
        private DataTemplate CreateItemTemplate()
        {
            // The factory runs for each created cell, so every row gets its own label and grid.
            return new DataTemplate(() =>
            {
                var label = new Label
                {
                    Style = FindResource("LabelRoboto14Medium") as Style
                };
                label.SetBinding(Label.TextProperty, "Name");
                label.SetOnAppTheme<object>(Label.TextColorProperty,
                    FindResource("ColorSecondary"),
                    FindResource("ColorSecondaryDarkMode"));
                label.VerticalOptions = LayoutOptions.Center;

                var grid = new Grid();
                // A headless grid stays out of the native view tree, so only its label is
                // rendered.
                CompressedLayout.SetIsHeadless(grid, true);
                grid.Children.Add(label);

                return new ViewCell
                {
                    Height = 16d,
                    View = grid
                };
            });
        }

        private object FindResource(string key)
        {
            if (Resources != null && Resources.TryGetValue(key, out var value))
                return value;

            // Falls back to application-wide resources; a key found in neither place yields null.
            if (Application.Current?.Resources != null && Application.Current.Resources.TryGetValue(key, out value))
                return value;

            return null;
        }
    }
}
