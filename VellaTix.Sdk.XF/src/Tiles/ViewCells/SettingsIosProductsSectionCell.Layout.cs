/*
 * Lays out the iOS settings section for the user's products in code. A grid whose first row lists
 * UserProducts through a bindable stack layout is followed by change plan, restore purchases and
 * manage subscription entries. Their visibility and tap commands bind to a UserProductsCellModel.
 */
using System.Windows.Input;
using Autofac;
using VellaTix.Sdk.Abstractions.Data;
using VellaTix.Sdk.XF.Controls;
using VellaTix.Sdk.XF.MarkupExtensions;
using VellaTix.Sdk.XF.Tiles.Models;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace VellaTix.Sdk.XF.Tiles.ViewCells
{
    public partial class SettingsIosProductsSectionCell : Grid
    {
        /// <summary>
        /// Rows 0 to 5 receive children; the seventh Auto row holds none.
        /// </summary>
        private void InitializeComponent()
        {
            WidthRequest = GetResource<double>("SettingsListWidth");
            this.SetAppThemeColor(BackgroundColorProperty,
                GetResource<Color>("ColorSettingsElementBg"),
                GetResource<Color>("ColorSettingsElementBgDarkMode"));

            for (var row = 0; row < 7; row++)
            {
                RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            }

            var productsLayout = new StackLayout();
            productsLayout.SetBinding(BindableLayout.ItemsSourceProperty, nameof(UserProductsCellModel.UserProducts));
            BindableLayout.SetItemTemplate(productsLayout, new DataTemplate(CreateProductItemView));
            Children.Add(productsLayout);

            var changePlanLabel = new Label
            {
                Margin = GetResource<Thickness>("TableViewPadding"),
                HorizontalOptions = LayoutOptions.Start,
                HorizontalTextAlignment = TextAlignment.Start,
                WidthRequest = GetResource<double>("SettingsListWidth"),
                Style = GetResource<Style>("LabelRoboto16Regular"),
                Text = Translate("sdk.changePlanLabel"),
                VerticalTextAlignment = TextAlignment.Start
            };
            SetRow(changePlanLabel, 1);
            changePlanLabel.SetBinding(IsVisibleProperty, nameof(UserProductsCellModel.IsChangePlanVisible));
            changePlanLabel.SetAppThemeColor(Label.TextColorProperty,
                GetResource<Color>("ColorText"),
                GetResource<Color>("ColorTextDarkMode"));
            changePlanLabel.GestureRecognizers.Add(CreateTapRecognizer(nameof(UserProductsCellModel.ChangePlanCommand)));
            Children.Add(changePlanLabel);

            var changePlanSeparator = new BoxView
            {
                Margin = GetResource<Thickness>("TableViewMarginSeparator"),
                HorizontalOptions = LayoutOptions.FillAndExpand,
                Style = GetResource<Style>("SeparatorBoxView")
            };
            SetRow(changePlanSeparator, 2);
            changePlanSeparator.SetBinding(IsVisibleProperty, nameof(UserProductsCellModel.IsChangePlanVisible));
            Children.Add(changePlanSeparator);

            var restoreLabel = new Label
            {
                WidthRequest = GetResource<double>("SettingsListWidth"),
                Margin = GetResource<Thickness>("TableViewPadding"),
                HorizontalOptions = LayoutOptions.Start,
                HorizontalTextAlignment = TextAlignment.Start,
                Style = GetResource<Style>("LabelRoboto16Regular"),
                Text = Translate("sdk.restorePurchasesButton"),
                VerticalTextAlignment = TextAlignment.Start
            };
            SetRow(restoreLabel, 3);
            restoreLabel.SetBinding(IsVisibleProperty, nameof(UserProductsCellModel.IsRestoreButtonVisible));
            restoreLabel.SetAppThemeColor(Label.TextColorProperty,
                GetResource<Color>("ColorText"),
                GetResource<Color>("ColorTextDarkMode"));
            restoreLabel.GestureRecognizers.Add(CreateTapRecognizer(nameof(UserProductsCellModel.RestoreCommand)));
            Children.Add(restoreLabel);

            var manageSeparator = new BoxView
            {
                Margin = GetResource<Thickness>("TableViewMarginSeparator"),
                HorizontalOptions = LayoutOptions.FillAndExpand,
                Style = GetResource<Style>("SeparatorBoxView")
            };
            SetRow(manageSeparator, 4);
            manageSeparator.SetBinding(IsVisibleProperty, nameof(UserProductsCellModel.IsManageSubscriptionVisible));
            Children.Add(manageSeparator);

            var manageGrid = new Grid
            {
                Padding = GetResource<Thickness>("TableViewPadding"),
                ColumnSpacing = 0
            };
            SetRow(manageGrid, 5);
            manageGrid.SetBinding(IsVisibleProperty, nameof(UserProductsCellModel.IsManageSubscriptionVisible));
            manageGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });
            manageGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });
            manageGrid.GestureRecognizers.Add(CreateTapRecognizer(nameof(UserProductsCellModel.ManageSubscriptionCommand)));

            var manageInfoLabel = new Label
            {
                FontFamily = GetResource<string>("FontRegular"),
                FontSize = GetResource<double>("SmallFontSize"),
                HorizontalOptions = LayoutOptions.Center,
                HorizontalTextAlignment = TextAlignment.Center,
                Text = Translate("sdk.manageSubscriptionsInfoIos"),
                TextColor = Color.White,
                VerticalOptions = LayoutOptions.Center,
                VerticalTextAlignment = TextAlignment.Center
            };
            manageGrid.Children.Add(manageInfoLabel);

            var openIcon = new IconFont
            {
                HeightRequest = 30,
                Margin = new Thickness(4, 0, 0, 0),
                FontFamily = GetResource<string>("IconFont"),
                FontSize = 20,
                HorizontalOptions = LayoutOptions.EndAndExpand,
                MinimumWidthRequest = 28,
                Text = GetResource<string>("FontIconOpenInNew"),
                TextColor = GetResource<Color>("ColorTextExtraLight"),
                VerticalOptions = LayoutOptions.CenterAndExpand,
                VerticalTextAlignment = TextAlignment.Center
            };
            SetColumn(openIcon, 1);
            manageGrid.Children.Add(openIcon);

            Children.Add(manageGrid);
        }

        private static TapGestureRecognizer CreateTapRecognizer(string commandPath)
        {
            // Each tap area gets its own recognizer, because a recognizer can belong to only one
            // view.
            var tapRecognizer = new TapGestureRecognizer();
            // The command path resolves against the inherited BindingContext, expected to be a
            // UserProductsCellModel.
            tapRecognizer.SetBinding(TapGestureRecognizer.CommandProperty, commandPath);
            return tapRecognizer;
        }

        private static T GetResource<T>(string key)
        {
            // Throws if the key is missing from the application resources or holds another type;
            // values are read once here, so later resource changes don't reach this cell.
            return (T)Application.Current.Resources[key];
        }

        private static string Translate(string key)
        {
            // Text is resolved once at build time and cast to string, so a non-string result
            // throws here.
            return (string)((IMarkupExtension)new Translation { Key = key }).ProvideValue(null);
        }
    }
}
