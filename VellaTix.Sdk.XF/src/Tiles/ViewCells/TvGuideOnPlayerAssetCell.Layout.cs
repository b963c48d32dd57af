/*
 * Builds a TV guide row for the player in code. The grid's background follows the app theme and
 * switches to a live colour when IsCurrent is true. It holds the start time, title, details,
 * progress, record, recorded and play controls. Theme colours and commands come from
 * AppThemeBindingExtension and CommandBindingExtension, each given a service provider with the
 * target property and the chain from control out to this cell.
 */
using System;
using System.Reflection;

using FFImageLoading;

using VellaTix.Sdk.Abstractions.Data;
using VellaTix.Sdk.Abstractions.LiveData;
using VellaTix.Sdk.Portable.Services;
using VellaTix.Sdk.XF.Controls;
using VellaTix.Sdk.XF.DordenorGridViewControl;
using VellaTix.Sdk.XF.MarkupExtensions;

using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Xamarin.Forms.Xaml.Internals;

namespace VellaTix.Sdk.XF.Tiles.ViewCells {
    public partial class TvGuideOnPlayerAssetCell : FastCell {
        /// <summary>
        /// Setter.Value is not a bindable property, so the theme extension gets this reflected
        /// PropertyInfo as its target when it builds the trigger setters' values.
        /// </summary>
        static readonly PropertyInfo SetterValueProperty = typeof(Setter).GetRuntimeProperty("Value");

        /// <summary>
        /// Builds in code the tree XAML would build; headless layouts add no native view.
        /// </summary>
        private void InitializeComponent() {
            CompressedLayout.SetIsHeadless(this, true);

            var grid = new Grid {
                WidthRequest = 412,
                Padding = new Thickness(0, 12, 12, 6),
                ColumnSpacing = 4,
                RowSpacing = 0
            };
            CompressedLayout.SetIsHeadless(grid, false);
            grid.SetBinding(VisualElement.BackgroundColorProperty,
                AppTheme("ColorCardsBg", "ColorCardsBgDarkMode", VisualElement.BackgroundColorProperty, grid, this));

            var currentTrigger = new DataTrigger(typeof(Grid)) {
                Binding = new Binding("IsCurrent"),
                Value = "True"
            };
            var currentSetter = new Setter { Property = VisualElement.BackgroundColorProperty };
            currentSetter.Value = AppTheme("ColorLiveAssetBg", "ColorLiveAssetBgDarkMode", SetterValueProperty, currentSetter, currentTrigger, grid, this);
            currentTrigger.Setters.Add(currentSetter);
            grid.Triggers.Add(currentTrigger);

            var notCurrentTrigger = new DataTrigger(typeof(Grid)) {
                Binding = new Binding("IsCurrent"),
                Value = "False"
            };
            var notCurrentSetter = new Setter { Property = VisualElement.BackgroundColorProperty };
            notCurrentSetter.Value = AppTheme("ColorCardsBg", "ColorCardsBgDarkMode", SetterValueProperty, notCurrentSetter, notCurrentTrigger, grid, this);
            notCurrentTrigger.Setters.Add(notCurrentSetter);
            grid.Triggers.Add(notCurrentTrigger);

            var tap = new TapGestureRecognizer();
            tap.SetBinding(TapGestureRecognizer.CommandProperty,
                Command("GoToAssetOnEpgPlayerCommand", TapGestureRecognizer.CommandProperty, tap, grid, this));
            tap.SetBinding(TapGestureRecognizer.CommandParameterProperty, new Binding("."));
            grid.GestureRecognizers.Add(tap);

            grid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            grid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            grid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });

            grid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });
            grid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });
            grid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });
            grid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });
            grid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });

            var startTimeLabel = new Label {
                WidthRequest = 54,
                Margin = new Thickness(16, 0, 12, 0),
                HorizontalOptions = LayoutOptions.Start,
                VerticalOptions = LayoutOptions.Start
            };
            Grid.SetRowSpan(startTimeLabel, 4);
            startTimeLabel.SetBinding(VisualElement.StyleProperty,
                new Binding("AssetType", converter: (IValueConverter)Resource("TvGuideAssetLabelConverter")));
            startTimeLabel.SetBinding(Label.TextProperty, new Binding("StartTime"));
            grid.Children.Add(startTimeLabel);

            var titleLabel = new Label {
                FontFamily = (string)Resource("FontRegular"),
                FontSize = (double)Resource("MediumFontSize"),
                LineBreakMode = LineBreakMode.TailTruncation
            };
            Grid.SetColumn(titleLabel, 1);
            titleLabel.SetBinding(Label.TextProperty, new Binding("TitleWithSubtitle"));
            titleLabel.SetBinding(Label.TextColorProperty,
                new Binding("AssetType", converter: (IValueConverter)Resource("TvGuideAssetLabelTextColorConverter")));
            grid.Children.Add(titleLabel);

            var detailsLayout = new StackLayout {
                Margin = new Thickness(0, 4),
                Orientation = StackOrientation.Horizontal,
                Spacing = 6,
                VerticalOptions = LayoutOptions.Start
            };
            Grid.SetRow(detailsLayout, 1);
            Grid.SetColumn(detailsLayout, 1);
            CompressedLayout.SetIsHeadless(detailsLayout, true);

            var accessibilityIcons = new AccessibilityIconsControl {
                Margin = new Thickness(0),
                Style = (Style)Resource("AccessibilityIconsControlStyle")
            };
            accessibilityIcons.SetBinding(AccessibilityIconsControl.HasAudioDescriptionProperty, new Binding("HasAudioDescription"));
            accessibilityIcons.SetBinding(AccessibilityIconsControl.HasSignLanguageProperty, new Binding("HasSignLanguage"));
            accessibilityIcons.SetBinding(AccessibilityIconsControl.HasSubtitlesProperty, new Binding("HasSubtitles"));
            detailsLayout.Children.Add(accessibilityIcons);

            var restrictionIcon = new IconFont {
                Style = (Style)Resource("RestrictionInfoIcon")
            };
            restrictionIcon.SetBinding(VisualElement.IsVisibleProperty, new Binding("IsGeneralRestrictionIconVisible"));
            detailsLayout.Children.Add(restrictionIcon);

            var ageRatingIcon = new AgeRatingIcon {
                VerticalOptions = LayoutOptions.Center
            };
            ageRatingIcon.SetBinding(AgeRatingIcon.AgeRatingTextProperty, new Binding("AgeRating"));
            ageRatingIcon.SetValue(AgeRatingIcon.FontSizeProperty, 14);
            detailsLayout.Children.Add(ageRatingIcon);

            var genreLabel = new Label {
                FontFamily = (string)Resource("FontRegular"),
                FontSize = (double)Resource("SmallFontSize"),
                LineBreakMode = LineBreakMode.TailTruncation
            };
            genreLabel.SetBinding(VisualElement.IsVisibleProperty,
                new Binding("Genre", converter: (IValueConverter)Resource("TextToVisibilityConverter")));
            genreLabel.SetBinding(Label.TextProperty, new Binding("Genre"));
            genreLabel.SetBinding(Label.TextColorProperty,
                AppTheme("ColorTextLight", "ColorTextLightDarkMode", Label.TextColorProperty, genreLabel, detailsLayout, grid, this));
            detailsLayout.Children.Add(genreLabel);

            var episodeLabel = new Label {
                FontFamily = (string)Resource("FontRegular"),
                FontSize = (double)Resource("SmallFontSize"),
                LineBreakMode = LineBreakMode.TailTruncation
            };
            episodeLabel.SetBinding(VisualElement.IsVisibleProperty,
                new Binding("SeasonEpisodeShortForm", converter: (IValueConverter)Resource("TextToVisibilityConverter")));
            episodeLabel.SetBinding(Label.TextProperty, new Binding("SeasonEpisodeShortForm"));
            episodeLabel.SetBinding(Label.TextColorProperty,
                AppTheme("ColorTextLight", "ColorTextLightDarkMode", Label.TextColorProperty, episodeLabel, detailsLayout, grid, this));
            detailsLayout.Children.Add(episodeLabel);

            grid.Children.Add(detailsLayout);

            var progressBar = new ProgressBarBoxView {
                Style = (Style)Resource("TalladexProgressBar")
            };
            Grid.SetRow(progressBar, 2);
            Grid.SetColumn(progressBar, 1);
            progressBar.SetBinding(VisualElement.IsVisibleProperty, new Binding("IsCurrent"));
            progressBar.SetBinding(ProgressBarBoxView.ProgressProperty, new Binding("ProgressNormalized"));
            grid.Children.Add(progressBar);

            var recordIcon = new IconFont {
                WidthRequest = 48,
                HeightRequest = 48,
                FontFamily = (string)Resource("IconFont"),
                FontSize = 24,
                HorizontalOptions = LayoutOptions.Center,
                HorizontalTextAlignment = TextAlignment.Center,
                VerticalOptions = LayoutOptions.Center,
                VerticalTextAlignment = TextAlignment.Center
            };
            Grid.SetRowSpan(recordIcon, 3);
            Grid.SetColumn(recordIcon, 2);
            recordIcon.SetBinding(VisualElement.IsVisibleProperty, new Binding("CanRecordNetworkPvr"));
            recordIcon.SetBinding(IconFont.TapCommandProperty,
                Command("ScheduleRecordOnTvGuideCommand", IconFont.TapCommandProperty, recordIcon, grid, this));
            recordIcon.SetBinding(IconFont.TapCommandParameterProperty, new Binding("."));
            recordIcon.TextAndroid = (string)Resource("FontIconRecord");
            recordIcon.SetBinding(Label.TextColorProperty,
                new Binding("AssetType", converter: (IValueConverter)Resource("RecordingButtonColorConverter")));
            recordIcon.TextIos = (string)Resource("FontIconRecord");
            grid.Children.Add(recordIcon);

            var recordedIcon = new IconFont {
                WidthRequest = 48,
                HeightRequest = 48,
                FontFamily = (string)Resource("IconFont"),
                FontSize = 24,
                HorizontalOptions = LayoutOptions.Center,
                HorizontalTextAlignment = TextAlignment.Center,
                VerticalOptions = LayoutOptions.Center,
                VerticalTextAlignment = TextAlignment.Center
            };
            Grid.SetRowSpan(recordedIcon, 3);
            Grid.SetColumn(recordedIcon, 3);
            recordedIcon.SetBinding(VisualElement.IsVisibleProperty, new Binding("IsRecordedIconVisible"));
            recordedIcon.SetBinding(IconFont.TapCommandProperty,
                Command("RemoveRecordingOnTvGuideCommand", IconFont.TapCommandProperty, recordedIcon, grid, this));
            recordedIcon.SetBinding(IconFont.TapCommandParameterProperty, new Binding("."));
            recordedIcon.TextAndroid = (string)Resource("FontIconRecordYes");
            recordedIcon.SetBinding(Label.TextColorProperty,
                new Binding("AssetType", converter: (IValueConverter)Resource("RecordingButtonColorConverter")));
            recordedIcon.TextIos = (string)Resource("FontIconRecordYes");

            var liveTrigger = new DataTrigger(typeof(IconFont)) {
                Binding = new Binding("AssetType"),
                Value = "EpgLive"
            };
            liveTrigger.Setters.Add(new Setter {
                Property = Label.TextColorProperty,
                Value = Resource("ColorSecondary")
            });
            recordedIcon.Triggers.Add(liveTrigger);
            grid.Children.Add(recordedIcon);

            var playSection = new PlaySectionControl {
                HorizontalOptions = LayoutOptions.Center,
                VerticalOptions = LayoutOptions.Center
            };
            Grid.SetRowSpan(playSection, 3);
            Grid.SetColumn(playSection, 4);
            playSection.SetBinding(PlayableControl.PlayCommandProperty,
                Command("PlayOnMiniEgpPlayerCommand", PlayableControl.PlayCommandProperty, playSection, grid, this));
            grid.Children.Add(playSection);

            SetValue(ContentView.ContentProperty, grid);
        }

        static object Resource(string key) {
            return Application.Current.Resources[key];
        }

        /// <summary>
        /// objectAndParents runs from the target outward to this cell, the same chain XAML would
        /// pass to a markup extension.
        /// </summary>
        static IServiceProvider ValueTarget(object targetProperty, object[] objectAndParents) {
            var serviceProvider = new XamlServiceProvider();
            // The name scope is null and only IProvideValueTarget is registered. Extensions get
            // the target and its parents but no name lookup.
            serviceProvider.Add(typeof(IProvideValueTarget), new SimpleValueTargetProvider(objectAndParents, targetProperty, null));
            return serviceProvider;
        }

        /// <summary>
        /// Both keys must exist in Application.Current.Resources; a missing key throws when the
        /// cell is built.
        /// </summary>
        static BindingBase AppTheme(string lightKey, string darkKey, object targetProperty, params object[] objectAndParents) {
            // Both colours are read from resources now. The resulting binding only chooses between
            // these fixed values when the theme changes.
            var extension = new AppThemeBindingExtension {
                Light = Resource(lightKey),
                Dark = Resource(darkKey)
            };
            return ((IMarkupExtension<BindingBase>)extension).ProvideValue(ValueTarget(targetProperty, objectAndParents));
        }

        /// <summary>
        /// The CommandBindingExtension builds the binding and is given the control chain as its
        /// parents, the same way AppTheme hands its extension that chain.
        /// </summary>
        static BindingBase Command(string path, BindableProperty targetProperty, params object[] objectAndParents) {
            var extension = new CommandBindingExtension { Path = path };
            return ((IMarkupExtension<BindingBase>)extension).ProvideValue(ValueTarget(targetProperty, objectAndParents));
        }
    }
}
