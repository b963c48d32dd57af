/*
 * Builds the view for one product row in a settings section: a name label, a chevron icon and a
 * separator line, with a tap that runs the product's command. The label text and the tap command
 * are bound by property name. They resolve against whatever binding context the returned grid
 * receives, such as a UserProductOnSettingsModel. Styles, margins, fonts and colors come from
 * GetResource, which checks this cell's resources before the application's.
 */
using VellaTix.Sdk.XF.Controls;
using VellaTix.Sdk.XF.Tiles.Models;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace VellaTix.Sdk.XF.Tiles.ViewCells;

[XamlCompilation(XamlCompilationOptions.Compile)]
public partial class SettingsIosProductsSectionCell : Grid
{
    private Grid CreateProductItemView()
    {
        var itemGrid = new Grid
        {
            ColumnSpacing = 0d
        };

        var tapGesture = new TapGestureRecognizer();
        // The command is bound rather than assigned, so each row fires the Command of its own
        // bound model.
        tapGesture.SetBinding(TapGestureRecognizer.CommandProperty, nameof(UserProductOnSettingsModel.Command));
        itemGrid.GestureRecognizers.Add(tapGesture);

        // Row 0 holds the label and icon, and row 1 holds the separator.
        itemGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
        itemGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
        // The star column gives the name all the width the auto-sized chevron column leaves.
        itemGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });
        itemGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });

        var nameLabel = new Label
        {
            Margin = (Thickness)GetResource("TableViewPadding"),
            HorizontalOptions = LayoutOptions.Start,
            HorizontalTextAlignment = TextAlignment.Start,
            Style = (Style)GetResource("LabelRoboto16Regular")
        };
        nameLabel.SetBinding(Label.TextProperty, nameof(UserProductOnSettingsModel.Name));
        // The text color switches between the light and dark resource when the app theme changes.
        nameLabel.SetOnAppTheme(Label.TextColorProperty, GetResource("ColorText"), GetResource("ColorTextDarkMode"));
        nameLabel.VerticalTextAlignment = TextAlignment.Center;
        itemGrid.Children.Add(nameLabel);

        var chevronIcon = new IconFont();
        Grid.SetColumn(chevronIcon, 1);
        chevronIcon.Margin = new Thickness(16d, 0d);
        chevronIcon.FontFamily = (string)GetResource("IconFont");
        chevronIcon.FontSize = (double)GetResource("SmallFontSize");
        chevronIcon.Text = (string)GetResource("FontIconChevronRight");
        chevronIcon.SetOnAppTheme(Label.TextColorProperty, GetResource("ColorTextDisabled"), GetResource("ColorTextDisabledDarkMode"));
        chevronIcon.VerticalOptions = LayoutOptions.Center;
        chevronIcon.VerticalTextAlignment = TextAlignment.Center;
        itemGrid.Children.Add(chevronIcon);

        var separator = new BoxView();
        Grid.SetRow(separator, 1);
        // Spanning both columns runs the line under both the name and the chevron.
        Grid.SetColumnSpan(separator, 2);
        separator.Margin = (Thickness)GetResource("TableViewMarginSeparator");
        separator.HorizontalOptions = LayoutOptions.FillAndExpand;
        separator.Style = (Style)GetResource("SeparatorBoxView");
        itemGrid.Children.Add(separator);

        return itemGrid;
    }

    /// <summary>
    /// Returns null when neither dictionary has the key, so callers that cast to Thickness or
    /// double need the key to exist, because unboxing null throws.
    /// </summary>
    private object GetResource(string key)
    {
        if (Resources != null && Resources.TryGetValue(key, out var value))
            return value;

        if (Application.Current?.Resources != null && Application.Current.Resources.TryGetValue(key, out value))
            return value;

        return null;
    }
}
