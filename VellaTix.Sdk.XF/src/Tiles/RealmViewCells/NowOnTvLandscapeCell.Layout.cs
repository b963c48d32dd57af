/*
 * Builds a now-on-TV card in code: a root grid bound to the cell's Program holds the channel logo,
 * title, details, progress and a play section with the next programme. Tap commands and the
 * translated fallback text come from markup extensions, each given a service provider that mimics
 * the XAML loader's target and parent chain.
 */
using System;
using FFImageLoading.Forms;
using VellaTix.Sdk.XF.Controls;
using VellaTix.Sdk.XF.DordenorGridViewControl;
using VellaTix.Sdk.XF.MarkupExtensions;
using VellaTix.Sdk.XF.XamlInjector;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using Xamarin.Forms.Xaml;
using Xamarin.Forms.Xaml.Internals;

namespace VellaTix.Sdk.XF.Tiles.RealmViewCells
{
	public partial class NowOnTvLandscapeCell : FastCell
	{
		/// <summary>
		/// An existing name scope on the cell is reused, so every extension below resolves names in
		/// the scope the cell already carries.
		/// </summary>
		private void InitializeComponent()
		{
			INameScope nameScope = NameScope.GetNameScope(this) ?? new NameScope();
			NameScope.SetNameScope(this, nameScope);

			var rootGrid = new Grid();
			rootGrid.SetBinding(BindableObject.BindingContextProperty, "Program");
			CompressedLayout.SetIsHeadless(rootGrid, true);

			var cardGrid = new Grid
			{
				WidthRequest = (double)Resource("ScreenWidthDIu"),
				Padding = new Thickness(0, 10),
				ColumnSpacing = 8,
				RowSpacing = 0
			};
			cardGrid.SetOnAppTheme(VisualElement.BackgroundColorProperty, Resource("ColorCardsBg"), Resource("ColorCardsBgDarkMode"));
			cardGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(4, GridUnitType.Star) });
			cardGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(3, GridUnitType.Star) });
			cardGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(6) });
			cardGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(16) });
			cardGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(54) });
			cardGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(2, GridUnitType.Star) });
			cardGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });
			cardGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(16) });

			// Channel logo
			var channelLogoView = new ContentView
			{
				HorizontalOptions = LayoutOptions.FillAndExpand,
				VerticalOptions = LayoutOptions.FillAndExpand
			};
			Grid.SetRowSpan(channelLogoView, 3);
			Grid.SetColumn(channelLogoView, 1);
			var channelTap = new TapGestureRecognizer();
			channelTap.SetBinding(TapGestureRecognizer.CommandProperty, CommandBinding(nameScope, "GoToChannelCommand", TapGestureRecognizer.CommandProperty, channelTap, channelLogoView, cardGrid, rootGrid, this));
			channelTap.SetBinding(TapGestureRecognizer.CommandParameterProperty, ".");
			channelLogoView.GestureRecognizers.Add(channelTap);

			var channelLogo = new CachedImage
			{
				WidthRequest = (double)Resource("NowOnTvChannelLogoWidth"),
				HeightRequest = (double)Resource("NowOnTvChannelLogoHeight"),
				Margin = new Thickness(0, 8, 12, 0),
				Aspect = Aspect.AspectFit,
				DownsampleToViewSize = true,
				HorizontalOptions = LayoutOptions.Start,
				LoadingPlaceholder = ImageSource.FromFile("placeholder.png"),
				VerticalOptions = LayoutOptions.Start
			};
			channelLogo.SetBinding(CachedImage.SourceProperty, new Binding(".", converter: (IValueConverter)Resource("LogoAndImageParamsConverter"), converterParameter: Resource("NowOnTvLogoResizeParams")));
			channelLogoView.Content = channelLogo;
			cardGrid.Children.Add(channelLogoView);

			// Title
			var titleLabel = new Label
			{
				Margin = new Thickness(20, 0, 10, 0),
				LineBreakMode = LineBreakMode.TailTruncation,
				Style = (Style)Resource("LabelRoboto16Regular"),
				VerticalTextAlignment = TextAlignment.Center
			};
			Grid.SetColumn(titleLabel, 2);
			titleLabel.SetBinding(Label.TextProperty, "Title");
			titleLabel.SetOnAppTheme(Label.TextColorProperty, Resource("ColorText"), Resource("ColorTextDarkMode"));
			cardGrid.Children.Add(titleLabel);

			// Details row
			var detailsGrid = new Grid
			{
				Margin = new Thickness(20, -2, 10, 0),
				ColumnSpacing = 4
			};
			Grid.SetRow(detailsGrid, 1);
			Grid.SetColumn(detailsGrid, 2);
			CompressedLayout.SetIsHeadless(detailsGrid, true);
			detailsGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });
			detailsGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });
			detailsGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });
			detailsGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });

			var descriptionLabel = new Label
			{
				Margin = new Thickness(0, 0, 8, 0),
				FontSize = (double)Resource("SmallFontSize"),
				LineBreakMode = LineBreakMode.TailTruncation,
				Style = (Style)Resource("LabelRegular")
			};
			descriptionLabel.SetBinding(Label.TextProperty, "TimeGenreSeasonEpisodeDescription");
			descriptionLabel.SetOnAppTheme(Label.TextColorProperty, Resource("ColorTextLight"), Resource("ColorTextLightDarkMode"));
			detailsGrid.Children.Add(descriptionLabel);

			var accessibilityIcons = new AccessibilityIconsControl();
			Grid.SetColumn(accessibilityIcons, 1);
			accessibilityIcons.SetBinding(AccessibilityIconsControl.HasAudioDescriptionProperty, "HasAudioDescription");
			accessibilityIcons.SetBinding(AccessibilityIconsControl.HasSignLanguageProperty, "HasSignLanguage");
			accessibilityIcons.SetBinding(AccessibilityIconsControl.HasSubtitlesProperty, "HasSubtitles");
			accessibilityIcons.Style = (Style)Resource("AccessibilityIconsControlStyle");
			detailsGrid.Children.Add(accessibilityIcons);

			var restrictionIcon = new IconFont();
			Grid.SetColumn(restrictionIcon, 2);
			restrictionIcon.SetBinding(VisualElement.IsVisibleProperty, "IsRestrictionIconVisible");
			restrictionIcon.Style = (Style)Resource("RestrictionInfoIcon");
			detailsGrid.Children.Add(restrictionIcon);

			var ageRatingIcon = new AgeRatingIcon
			{
				WidthRequest = 14,
				HeightRequest = 14,
				VerticalOptions = LayoutOptions.Center,
				Margin = (Thickness)Resource("AgeRatingMargin")
			};
			Grid.SetColumn(ageRatingIcon, 3);
			ageRatingIcon.SetBinding(AgeRatingIcon.AgeRatingTextProperty, "AgeRating");
			ageRatingIcon.SetValue(AgeRatingIcon.FontSizeProperty, 28);
			detailsGrid.Children.Add(ageRatingIcon);
			cardGrid.Children.Add(detailsGrid);

			// Tap area for the asset
			var assetTapArea = new BoxView
			{
				Style = (Style)Resource("BoxViewAssetTap")
			};
			Grid.SetRow(assetTapArea, 0);
			Grid.SetRowSpan(assetTapArea, 2);
			Grid.SetColumn(assetTapArea, 2);
			Grid.SetColumnSpan(assetTapArea, 2);
			var assetTap = new TapGestureRecognizer();
			assetTap.SetBinding(TapGestureRecognizer.CommandProperty, CommandBinding(nameScope, "GoToAssetCommand", TapGestureRecognizer.CommandProperty, assetTap, assetTapArea, cardGrid, rootGrid, this));
			assetTap.SetBinding(TapGestureRecognizer.CommandParameterProperty, ".");
			assetTapArea.GestureRecognizers.Add(assetTap);
			cardGrid.Children.Add(assetTapArea);

			// Progress
			var progressBar = new ProgressBarBoxView
			{
				Margin = new Thickness(20, 2)
			};
			Grid.SetRow(progressBar, 2);
			Grid.SetColumn(progressBar, 2);
			progressBar.SetBinding(ProgressBarBoxView.ProgressProperty, "ProgressNormalized");
			progressBar.Style = (Style)Resource("TalladexProgressBar");
			cardGrid.Children.Add(progressBar);

			// Play section and next programme
			var playGrid = new Grid();
			Grid.SetRowSpan(playGrid, 2);
			Grid.SetColumn(playGrid, 3);
			playGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(48) });
			playGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });

			var playSection = new XamlInjectorContainer
			{
				WidthRequest = 48,
				HeightRequest = 48,
				Margin = new Thickness(0, -6, 20, 0),
				HorizontalOptions = LayoutOptions.End,
				VerticalOptions = LayoutOptions.Center
			};
			playSection.SetValue(XamlInjectorContainer.KeyProperty, XamlInjectorKeys.PlaySectionControl);
			Grid.SetColumn(playSection, 0);
			var playCommandSetter = new Setter { Property = PlayableControl.PlayCommandProperty };
			var playableControlStyle = new Style(typeof(PlayableControl));
			playCommandSetter.Value = CommandBinding(new NameScope(), "PlayAssetCommand", typeof(Setter).GetProperty(nameof(Setter.Value)), playCommandSetter, playableControlStyle, playSection, playGrid, cardGrid, rootGrid, this);
			playableControlStyle.Setters.Add(playCommandSetter);
			playSection.ControlStyle = playableControlStyle;
			playGrid.Children.Add(playSection);

			var nextTitleLabel = new Label
			{
				FontSize = (double)Resource("SmallFontSize"),
				LineBreakMode = LineBreakMode.TailTruncation,
				Style = (Style)Resource("LabelRegular")
			};
			Grid.SetColumn(nextTitleLabel, 1);
			var nextTitleBinding = new Binding("TitleOfNextWithNextPrefix")
			{
				Converter = (IValueConverter)Resource("EmptyLabelConverter")
			};
			nextTitleBinding.ConverterParameter = ProvideValue(new Translation { Key = "sdk.noCurrentAudition" }, nameScope, typeof(Binding).GetProperty(nameof(Binding.ConverterParameter)), nextTitleBinding, nextTitleLabel, playGrid, cardGrid, rootGrid, this);
			nextTitleLabel.SetBinding(Label.TextProperty, nextTitleBinding);
			nextTitleLabel.SetOnAppTheme(Label.TextColorProperty, Resource("ColorTextLight"), Resource("ColorTextLightDarkMode"));
			playGrid.Children.Add(nextTitleLabel);

			var nextAssetTapArea = new BoxView
			{
				Margin = new Thickness(0, -3, 0, 0),
				Style = (Style)Resource("BoxViewAssetTap")
			};
			Grid.SetColumn(nextAssetTapArea, 1);
			var nextAssetTap = new TapGestureRecognizer();
			nextAssetTap.SetBinding(TapGestureRecognizer.CommandProperty, CommandBinding(nameScope, "GoToNextAssetCommand", TapGestureRecognizer.CommandProperty, nextAssetTap, nextAssetTapArea, playGrid, cardGrid, rootGrid, this));
			nextAssetTap.SetBinding(TapGestureRecognizer.CommandParameterProperty, "NextAssetId");
			nextAssetTapArea.GestureRecognizers.Add(nextAssetTap);
			playGrid.Children.Add(nextAssetTapArea);
			cardGrid.Children.Add(playGrid);

			rootGrid.Children.Add(cardGrid);
			Content = rootGrid;
		}

		/// <summary>
		/// Throws if the key is missing from application resources, so every key used here must be
		/// defined there.
		/// </summary>
		private static object Resource(string key)
		{
			// Values are read once when the cell is built, so later resource changes do not reach
			// it.
			return Application.Current.Resources[key];
		}

		/// <summary>
		/// objectAndParents runs from the target object outward to this cell; the order matters to
		/// extensions that search parents.
		/// </summary>
		private static BindingBase CommandBinding(INameScope nameScope, string path, object targetProperty, params object[] objectAndParents)
		{
			var extension = new CommandBindingExtension { Path = path };
			// Casting to the generic interface selects the ProvideValue that returns a
			// BindingBase, which SetBinding and Setter.Value can take directly.
			return ((IMarkupExtension<BindingBase>)extension).ProvideValue(CreateServiceProvider(nameScope, targetProperty, objectAndParents));
		}

		private static object ProvideValue(IMarkupExtension extension, INameScope nameScope, object targetProperty, params object[] objectAndParents)
		{
			return extension.ProvideValue(CreateServiceProvider(nameScope, targetProperty, objectAndParents));
		}

		/// <summary>
		/// Hands a markup extension the target object, its parents and the name scope it would get
		/// from the XAML loader, so extensions that walk parents or resolve names work from code.
		/// </summary>
		private static IServiceProvider CreateServiceProvider(INameScope nameScope, object targetProperty, object[] objectAndParents)
		{
			// One object serves as both value target and reference provider, so name lookups from
			// extensions go through nameScope.
			var valueTargetProvider = new SimpleValueTargetProvider(objectAndParents, targetProperty, nameScope);
			var serviceProvider = new XamlServiceProvider();
			serviceProvider.Add(typeof(IProvideValueTarget), valueTargetProvider);
			serviceProvider.Add(typeof(IReferenceProvider), valueTargetProvider);
			return serviceProvider;
		}
	}
}
