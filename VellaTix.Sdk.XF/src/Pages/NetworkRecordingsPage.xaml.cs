/*
 * Builds the recordings page in code: a recorded/scheduled filter (chips on Android, a segmented
 * control on iOS), a bound recordings grid with an empty-state message, and a loading spinner
 * layered on top.
 */
using VellaTix.Sdk.XF.Controls;
using VellaTix.Sdk.XF.DordenorGridViewControl;
using VellaTix.Sdk.XF.MarkupExtensions;
using VellaTix.Sdk.XF.Tiles;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace VellaTix.Sdk.XF.Pages
{
    public partial class NetworkRecordingsPage : BaseContentPage, IMyRecordingsPage
    {
        private void InitializeComponent()
        {
            RecordingsPage = this;
            Title = Translate("sdk.myRecordings");
            this.SetAppThemeColor(VisualElement.BackgroundColorProperty, ResourceColor("ColorBg"), ResourceColor("ColorBgDarkMode"));

            var searchItem = new FontIconToolbarItem();
            searchItem.SetBinding(MenuItem.CommandProperty, ((IMarkupExtension<BindingBase>)new CommandBindingExtension { Path = "SearchCommand" }).ProvideValue(null));
            searchItem.Glyph = (string)Resource("FontIconSearch");
            ToolbarItems.Add(searchItem);

            var contentGrid = new Grid { RowSpacing = 0 };
            contentGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            contentGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            contentGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Star });
            contentGrid.ColumnDefinitions.Add(new ColumnDefinition());
            contentGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(3, GridUnitType.Star) });
            contentGrid.ColumnDefinitions.Add(new ColumnDefinition());

            var chipsLayout = new StackLayout
            {
                Margin = new Thickness(16, 8),
                HorizontalOptions = LayoutOptions.Start,
                Orientation = StackOrientation.Horizontal,
                Spacing = 8,
                VerticalOptions = LayoutOptions.Center,
                IsVisible = Device.RuntimePlatform == Device.Android
            };
            Grid.SetColumnSpan(chipsLayout, 3);

            var recordedChip = new ChipsControl();
            recordedChip.SetBinding(Button.CommandProperty, "ChangeFilterToRecordedCommand");
            recordedChip.TextTransform = TextTransform.None;
            recordedChip.SetBinding(ChipsControl.IsSelectedProperty, "Model.IsFilterRecordedButtonEnabled");
            recordedChip.Text = Translate("sdk.recordedMyRecordingMenu");
            chipsLayout.Children.Add(recordedChip);

            var scheduledChip = new ChipsControl();
            scheduledChip.TextTransform = TextTransform.None;
            scheduledChip.SetBinding(Button.CommandProperty, "ChangeFilterToScheduledCommand");
            scheduledChip.SetBinding(ChipsControl.IsSelectedProperty, "Model.IsFilterScheduledButtonEnabled");
            scheduledChip.Text = Translate("sdk.setToRecordMyRecordingMenu");
            chipsLayout.Children.Add(scheduledChip);

            contentGrid.Children.Add(chipsLayout);

            SegmentedControl = new SegmentedControl
            {
                Margin = new Thickness(16, 8),
                HorizontalOptions = LayoutOptions.Center
            };
            Grid.SetColumnSpan(SegmentedControl, 3);
            SegmentedControl.SetAppThemeColor(VisualElement.BackgroundColorProperty, ResourceColor("ColorCardsBg"), ResourceColor("ColorCardsBgDarkMode"));
            SegmentedControl.SetAppThemeColor(SegmentedControl.SelectedTextColorProperty, ResourceColor("ColorText"), ResourceColor("ColorTextDarkMode"));
            SegmentedControl.SetAppThemeColor(SegmentedControl.UnselectedTextColorProperty, ResourceColor("ColorText"), ResourceColor("ColorTextDarkMode"));
            SegmentedControl.SetAppThemeColor(SegmentedControl.TintColorProperty, ResourceColor("ColorSecondary"), ResourceColor("ColorSecondaryDarkMode"));
            SegmentedControl.VerticalOptions = LayoutOptions.Center;
            SegmentedControl.IsVisible = Device.RuntimePlatform == Device.iOS;

            var recordedOption = new SegmentedControlOption { HeightRequest = 29 };
            recordedOption.SetBinding(SegmentedControlOption.CommandProperty, new Binding("BindingContext.ChangeFilterToRecordedCommand", BindingMode.TwoWay, source: RecordingsPage));
            recordedOption.Text = Translate("sdk.recordedMyRecordingMenu");
            SegmentedControl.Children.Add(recordedOption);

            var scheduledOption = new SegmentedControlOption { HeightRequest = 29 };
            scheduledOption.SetBinding(SegmentedControlOption.CommandProperty, new Binding("BindingContext.ChangeFilterToScheduledCommand", BindingMode.TwoWay, source: RecordingsPage));
            scheduledOption.Text = Translate("sdk.setToRecordMyRecordingMenu");
            SegmentedControl.Children.Add(scheduledOption);

            contentGrid.Children.Add(SegmentedControl);

            var divider = new BoxView { HeightRequest = 1 };
            Grid.SetRow(divider, 1);
            Grid.SetColumnSpan(divider, 3);
            divider.BackgroundColor = ResourceColor("ColorDivider");
            divider.HorizontalOptions = LayoutOptions.FillAndExpand;
            contentGrid.Children.Add(divider);

            var listGrid = new Grid();
            Grid.SetRow(listGrid, 2);
            Grid.SetColumnSpan(listGrid, 3);
            listGrid.SetBinding(VisualElement.IsVisibleProperty, new Binding("IsLoadingIndicatorVisible", converter: (IValueConverter)Resource("InverseBooleanConverter")));

            RecordingsList = new DordenorGridView();
            RecordingsList.ColumnSpacing = (double)Resource("CollectionTileSpacing");
            RecordingsList.ContentPadding = (Thickness)Resource("DoubleContentPaddingAndVirtualBar");
            RecordingsList.SetBinding(VisualElement.IsVisibleProperty, new Binding("Model.ShowNoRecordedInfo", converter: (IValueConverter)Resource("InverseBooleanConverter")));
            RecordingsList.SetBinding(DordenorGridView.ItemsSourceProperty, "Model.ItemsSource");
            RecordingsList.SetValue(DordenorGridView.LayoutTypeProperty, IGVLayoutType.TopAlignedGrid);
            RecordingsList.MaxItemsPerRow = (int)Resource("CollectionPhotoItemsPerRow");
            RecordingsList.RowSpacing = (double)Resource("CollectionTileSpacing");
            RecordingsList.SetValue(DordenorGridView.ItemTemplateProperty, new RecordingsTemplateSelector());
            listGrid.Children.Add(RecordingsList);
            contentGrid.Children.Add(listGrid);

            var emptyLayout = new StackLayout { Margin = new Thickness(0, 120, 0, 0) };
            Grid.SetRow(emptyLayout, 2);
            Grid.SetColumn(emptyLayout, 1);
            emptyLayout.SetBinding(VisualElement.IsVisibleProperty, new Binding("IsLoadingIndicatorVisible", converter: (IValueConverter)Resource("InverseBooleanConverter")));
            emptyLayout.Spacing = 16;
            emptyLayout.VerticalOptions = LayoutOptions.Start;

            var headerLabel = new Label
            {
                FontFamily = (string)Resource("FontRegular"),
                FontSize = 24,
                HorizontalOptions = LayoutOptions.Center,
                HorizontalTextAlignment = TextAlignment.Center
            };
            headerLabel.SetBinding(VisualElement.IsVisibleProperty, "Model.ShowNoRecordedInfo");
            headerLabel.LineBreakMode = LineBreakMode.WordWrap;
            headerLabel.SetBinding(Label.TextProperty, "Model.NoRecordingsHeaderText");
            headerLabel.SetAppThemeColor(Label.TextColorProperty, ResourceColor("ColorText"), ResourceColor("ColorTextDarkMode"));
            emptyLayout.Children.Add(headerLabel);

            var subheaderLabel = new Label
            {
                FontFamily = (string)Resource("FontRegular"),
                FontSize = 16,
                HorizontalTextAlignment = TextAlignment.Center
            };
            subheaderLabel.SetBinding(VisualElement.IsVisibleProperty, "Model.ShowNoRecordedInfo");
            subheaderLabel.LineBreakMode = LineBreakMode.WordWrap;
            subheaderLabel.SetBinding(Label.TextProperty, "Model.NoRecordingsSubheaderText");
            subheaderLabel.SetAppThemeColor(Label.TextColorProperty, ResourceColor("ColorTextLight"), ResourceColor("ColorTextLightDarkMode"));
            emptyLayout.Children.Add(subheaderLabel);

            contentGrid.Children.Add(emptyLayout);

            var rootGrid = new Grid();
            rootGrid.Children.Add(contentGrid);

            var loadingIndicator = new ActivityIndicator();
            loadingIndicator.SetBinding(ActivityIndicator.IsRunningProperty, "IsLoadingIndicatorVisible");
            loadingIndicator.SetBinding(VisualElement.IsVisibleProperty, "IsLoadingIndicatorVisible");
            rootGrid.Children.Add(loadingIndicator);

            Content = rootGrid;
        }

        private static object Resource(string key)
        {
            return Application.Current.Resources[key];
        }

        private static Color ResourceColor(string key)
        {
            return (Color)Resource(key);
        }

        private static string Translate(string key)
        {
            // Calls the Translation markup extension directly, with no service provider, to get
            // the text for the key.
            return (string)((IMarkupExtension)new Translation { Key = key }).ProvideValue(null);
        }
    }
}
