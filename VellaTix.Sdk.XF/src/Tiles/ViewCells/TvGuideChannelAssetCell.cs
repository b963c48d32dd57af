/*
 * Builds a TV-guide row in code: a three-column grid holding a start-time label, a details grid
 * (title, genre, accessibility, restriction and age-rating icons, progress bar) and an injected
 * play section. Data triggers on IsCurrent and AssetType pick colors and styles, and each color
 * setter carries a light/dark theme binding. Markup extensions get hand-built service providers so
 * they resolve as they would in XAML.
 */
using System;
using System.Reflection;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using Xamarin.Forms.Xaml;
using Xamarin.Forms.Xaml.Internals;
using VellaTix.Sdk.Abstractions.Data;
using VellaTix.Sdk.XF.Controls;
using VellaTix.Sdk.XF.DordenorGridViewControl;
using VellaTix.Sdk.XF.MarkupExtensions;
using VellaTix.Sdk.XF.XamlInjector;

namespace VellaTix.Sdk.XF.Tiles.ViewCells
{
	public partial class TvGuideChannelAssetCell : FastCell
	{
		/// <summary>
		/// Used as the target property when an extension provides a value for a Setter.
		/// </summary>
		private static readonly PropertyInfo SetterValueProperty = typeof(Setter).GetRuntimeProperty("Value");

		private void InitializeComponent()
		{
			var nameScope = NameScope.GetNameScope(this) ?? new NameScope();
			NameScope.SetNameScope(this, nameScope);
			this.SetValue(CompressedLayout.IsHeadlessProperty, true);

			var channelCell = new Grid { AutomationId = "TvGuideChannelAssetCellRoot" };
			channelCell.WidthRequest = (double)Resource("TvGuideAssetsListWidth");
			channelCell.Padding = (Thickness)Resource("TvGuideChannelAssetsPadding");
			channelCell.ColumnSpacing = 0;
			channelCell.RowSpacing = 0;
			channelCell.Triggers.Add(ThemeTrigger(nameScope, typeof(Grid), "IsCurrent", "True", VisualElement.BackgroundColorProperty, "ColorLiveAssetBg", "ColorLiveAssetBgDarkMode"));
			channelCell.Triggers.Add(ThemeTrigger(nameScope, typeof(Grid), "IsCurrent", "False", VisualElement.BackgroundColorProperty, "ColorCardsBg", "ColorCardsBgDarkMode"));
			channelCell.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(86) });
			channelCell.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });
			channelCell.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(54) });

			var goToAssetTap = new TapGestureRecognizer();
			var goToAssetCommand = new CommandBindingExtension { Path = "GoToAssetCommand" };
			goToAssetTap.SetBinding(TapGestureRecognizer.CommandProperty, ((IMarkupExtension<BindingBase>)goToAssetCommand).ProvideValue(ValueTarget(nameScope, TapGestureRecognizer.CommandProperty, goToAssetTap, channelCell, this)));
			goToAssetTap.SetBinding(TapGestureRecognizer.CommandParameterProperty, new Binding("."));
			channelCell.GestureRecognizers.Add(goToAssetTap);

			var previewTimeLabel = new Label();
			previewTimeLabel.Margin = new Thickness(16, 0, 12, 0);
			previewTimeLabel.HorizontalOptions = LayoutOptions.Start;
			previewTimeLabel.Style = (Style)Resource("LabelRoboto14Regular");
			previewTimeLabel.SetBinding(Label.TextProperty, new Binding("StartTime"));
			previewTimeLabel.VerticalOptions = LayoutOptions.Start;
			var channelTimeTrigger = ThemeTrigger(nameScope, typeof(Label), "AssetType", AssetType.Channel, Label.TextColorProperty, "ColorTextLight", "ColorTextLightDarkMode");
			channelTimeTrigger.Setters.Add(StyleSetter("LabelRoboto14Regular"));
			previewTimeLabel.Triggers.Add(channelTimeTrigger);
			var movieTimeTrigger = ThemeTrigger(nameScope, typeof(Label), "AssetType", AssetType.Movie, Label.TextColorProperty, "ColorSecondary", "ColorSecondaryDarkMode");
			movieTimeTrigger.Setters.Add(StyleSetter("LabelRoboto14Medium"));
			previewTimeLabel.Triggers.Add(movieTimeTrigger);
			var tvShowTimeTrigger = ThemeTrigger(nameScope, typeof(Label), "AssetType", AssetType.TvShow, Label.TextColorProperty, "ColorText", "ColorTextDarkMode");
			tvShowTimeTrigger.Setters.Add(StyleSetter("LabelRoboto14Regular"));
			previewTimeLabel.Triggers.Add(tvShowTimeTrigger);
			channelCell.Children.Add(previewTimeLabel);

			var bottomGrid = new Grid();
			bottomGrid.SetValue(Grid.ColumnProperty, 1);
			bottomGrid.ColumnSpacing = 4;
			bottomGrid.SetValue(CompressedLayout.IsHeadlessProperty, true);
			bottomGrid.RowSpacing = 2;
			bottomGrid.VerticalOptions = LayoutOptions.Start;
			bottomGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });
			bottomGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });
			bottomGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });
			bottomGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });
			bottomGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
			bottomGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
			bottomGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });

			var titleLabel = new Label();
			titleLabel.SetValue(Grid.ColumnSpanProperty, 4);
			titleLabel.SetBinding(VisualElement.IsVisibleProperty, new Binding("Title", converter: (IValueConverter)Resource("TextToVisibilityConverter")));
			titleLabel.LineBreakMode = LineBreakMode.TailTruncation;
			titleLabel.Style = (Style)Resource("LabelRoboto16Regular");
			titleLabel.SetBinding(Label.TextProperty, new Binding("Title"));
			titleLabel.VerticalOptions = LayoutOptions.Start;
			titleLabel.Triggers.Add(ThemeTrigger(nameScope, typeof(Label), "AssetType", AssetType.Channel, Label.TextColorProperty, "ColorTextLight", "ColorTextLightDarkMode"));
			titleLabel.Triggers.Add(ThemeTrigger(nameScope, typeof(Label), "AssetType", AssetType.TvShow, Label.TextColorProperty, "ColorText", "ColorTextDarkMode"));
			titleLabel.Triggers.Add(ThemeTrigger(nameScope, typeof(Label), "AssetType", AssetType.Movie, Label.TextColorProperty, "ColorText", "ColorTextDarkMode"));
			bottomGrid.Children.Add(titleLabel);

			var genreLabel = new Label();
			genreLabel.SetValue(Grid.RowProperty, 1);
			genreLabel.SetValue(Grid.ColumnProperty, 0);
			genreLabel.Margin = new Thickness(0, 0, 8, 0);
			genreLabel.SetBinding(VisualElement.IsVisibleProperty, new Binding("GenreWithSeasonEpisode", converter: (IValueConverter)Resource("TextToVisibilityConverter")));
			genreLabel.LineBreakMode = LineBreakMode.TailTruncation;
			genreLabel.Style = (Style)Resource("LabelRoboto14Regular");
			genreLabel.SetBinding(Label.TextProperty, new Binding("GenreWithSeasonEpisode"));
			genreLabel.SetAppThemeColor(Label.TextColorProperty, (Color)Resource("ColorTextLight"), (Color)Resource("ColorTextLightDarkMode"));
			bottomGrid.Children.Add(genreLabel);

			var accessibilityIcons = new AccessibilityIconsControl();
			accessibilityIcons.SetValue(Grid.RowProperty, 1);
			accessibilityIcons.SetValue(Grid.ColumnProperty, 1);
			accessibilityIcons.SetBinding(AccessibilityIconsControl.HasAudioDescriptionProperty, new Binding("HasAudioDescription"));
			accessibilityIcons.SetBinding(AccessibilityIconsControl.HasSignLanguageProperty, new Binding("HasSignLanguage"));
			accessibilityIcons.SetBinding(AccessibilityIconsControl.HasSubtitlesProperty, new Binding("HasSubtitles"));
			accessibilityIcons.Style = (Style)Resource("AccessibilityIconsControlStyle");
			bottomGrid.Children.Add(accessibilityIcons);

			var icoRestrictionIcon = new IconFont();
			icoRestrictionIcon.SetValue(Grid.RowProperty, 1);
			icoRestrictionIcon.SetValue(Grid.ColumnProperty, 2);
			icoRestrictionIcon.SetBinding(VisualElement.IsVisibleProperty, new Binding("IsRestrictionIconVisible"));
			icoRestrictionIcon.Style = (Style)Resource("RestrictionInfoIcon");
			bottomGrid.Children.Add(icoRestrictionIcon);

			var lblAgeRatingIcon = new AgeRatingIcon();
			lblAgeRatingIcon.SetValue(Grid.RowProperty, 1);
			lblAgeRatingIcon.SetValue(Grid.ColumnProperty, 3);
			lblAgeRatingIcon.SetValue(VisualElement.WidthRequestProperty, 14d);
			lblAgeRatingIcon.SetValue(VisualElement.HeightRequestProperty, 14d);
			lblAgeRatingIcon.SetValue(View.VerticalOptionsProperty, LayoutOptions.Center);
			lblAgeRatingIcon.SetBinding(AgeRatingIcon.AgeRatingTextProperty, new Binding("AgeRating"));
			lblAgeRatingIcon.SetValue(AgeRatingIcon.FontSizeProperty, 28);
			bottomGrid.Children.Add(lblAgeRatingIcon);

			var progressBar = new ProgressBarBoxView();
			progressBar.SetValue(Grid.RowProperty, 2);
			progressBar.SetValue(Grid.ColumnSpanProperty, 4);
			progressBar.SetValue(View.MarginProperty, new Thickness(0, 4));
			progressBar.SetBinding(VisualElement.IsVisibleProperty, new Binding("IsCurrent"));
			progressBar.SetBinding(ProgressBarBoxView.ProgressProperty, new Binding("ProgressNormalized"));
			progressBar.Style = (Style)Resource("TalladexProgressBar");
			progressBar.SetValue(View.VerticalOptionsProperty, LayoutOptions.Start);
			bottomGrid.Children.Add(progressBar);
			channelCell.Children.Add(bottomGrid);

			var playSection = new XamlInjectorContainer();
			playSection.SetValue(XamlInjectorContainer.KeyProperty, XamlInjectorKeys.PlaySectionControl);
			playSection.SetValue(Grid.ColumnProperty, 2);
			playSection.SetValue(View.MarginProperty, new Thickness(4, 0));
			playSection.SetValue(View.HorizontalOptionsProperty, LayoutOptions.Fill);
			playSection.SetValue(View.VerticalOptionsProperty, LayoutOptions.Fill);
			var playableStyle = new Style(typeof(PlayableControl));
			var playCommandSetter = new Setter { Property = PlayableControl.PlayCommandProperty };
			var playAssetCommand = new CommandBindingExtension { Path = "PlayAssetCommand" };
			playCommandSetter.Value = ((IMarkupExtension<BindingBase>)playAssetCommand).ProvideValue(ValueTarget(new NameScope(), SetterValueProperty, playCommandSetter, playableStyle, playSection, channelCell, this));
			playableStyle.Setters.Add(playCommandSetter);
			playSection.ControlStyle = playableStyle;
			channelCell.Children.Add(playSection);

			this.SetValue(ContentView.ContentProperty, channelCell);
		}

		private static object Resource(string key)
		{
			// A missing key gives null instead of throwing.
			return Application.Current.Resources.TryGetValue(key, out var value) ? value : null;
		}

		private static Setter StyleSetter(string styleKey)
		{
			return new Setter { Property = VisualElement.StyleProperty, Value = Resource(styleKey) };
		}

		private static DataTrigger ThemeTrigger(INameScope nameScope, Type targetType, string path, object value, BindableProperty property, string lightKey, string darkKey)
		{
			var trigger = new DataTrigger(targetType) { Binding = new Binding(path), Value = value };
			trigger.Setters.Add(ThemeSetter(nameScope, property, lightKey, darkKey));
			return trigger;
		}

		private static Setter ThemeSetter(INameScope nameScope, BindableProperty property, string lightKey, string darkKey)
		{
			var setter = new Setter { Property = property };
			var theme = new AppThemeBindingExtension { Light = Resource(lightKey), Dark = Resource(darkKey) };
			// Both theme resources are looked up once, when the setter is built.
			setter.Value = ((IMarkupExtension<BindingBase>)theme).ProvideValue(ValueTarget(nameScope, SetterValueProperty, setter));
			return setter;
		}

		/// <summary>
		/// The first item in targetAndParents is the target object, and the rest are its parents
		/// from innermost outward.
		/// </summary>
		private static IServiceProvider ValueTarget(INameScope nameScope, object property, params object[] targetAndParents)
		{
			var valueTarget = new SimpleValueTargetProvider(targetAndParents, property, nameScope);
			var serviceProvider = new XamlServiceProvider();
			serviceProvider.Add(typeof(IProvideValueTarget), valueTarget);
			serviceProvider.Add(typeof(IReferenceProvider), valueTarget);
			return serviceProvider;
		}
	}
}
