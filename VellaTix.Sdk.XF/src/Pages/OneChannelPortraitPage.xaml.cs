/*
 * Builds the one-channel portrait page in code as a four-row grid: a header for the current asset
 * (cover, live info, play control, progress, title, genre), a day picker, a divider, and the
 * program list with loading and empty-state overlays on top. Named elements are registered in the
 * page's name scope and stored in fields first. The resource dictionary is assigned before the
 * first FindResource call. Markup extensions are run by hand through CreateServiceProvider with
 * each target's parent chain.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using FFImageLoading.Forms;
using VellaTix.Sdk.XF.Controls;
using VellaTix.Sdk.XF.DordenorGridViewControl;
using VellaTix.Sdk.XF.MarkupExtensions;
using VellaTix.Sdk.XF.Resources.Pages;
using VellaTix.Sdk.XF.Tiles;
using VellaTix.Sdk.XF.XamlInjector;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using Xamarin.Forms.Xaml;
using Xamarin.Forms.Xaml.Internals;

namespace VellaTix.Sdk.XF.Pages
{
    public partial class OneChannelPortraitPage : BaseTemplatedPage
    {
        /// <summary>
        /// Children are added to each grid in declaration order, so later ones draw on top of the
        /// cover.
        /// </summary>
        private void InitializeComponent()
        {
            var rootGrid = new Grid();
            var headerGrid = new Grid();
            var promoGradient = new GradientBoxView();
            var coverGrid = new Grid();
            var coverImage = new CachedImage();
            var coverOverlay = new GradientBoxView();
            var liveInfoGrid = new Grid();
            var nowLabel = new CustomLabel();
            var startTimeLayout = new StackLayout();
            var startTimeLabel = new CustomLabel();
            var ageRatingIcon = new Controls.AgeRatingIcon();
            var playSectionContainer = new XamlInjectorContainer();
            var progressBar = new ProgressBarBoxView();
            var detailsLayout = new StackLayout();
            var titleLabel = new CustomLabel();
            var genreLabel = new Label();
            var datePickerGrid = new Grid();
            var datePicker = new VellaTixDatePicker();
            var divider = new BoxView();
            var programListGrid = new Grid();
            var programList = new DordenorGridView();
            var loadingLayout = new StackLayout();
            var loadingIndicator = new ActivityIndicator();
            var emptyListLayout = new StackLayout();
            var emptyListBox = new ErrorBoxView();

            var nameScope = NameScope.GetNameScope(this) ?? new NameScope();
            NameScope.SetNameScope(this, nameScope);
            nameScope.RegisterName("CoverImage", coverImage);
            if (coverImage.StyleId == null)
                coverImage.StyleId = "CoverImage";
            nameScope.RegisterName("AgeRatingIcon", ageRatingIcon);
            if (ageRatingIcon.StyleId == null)
                ageRatingIcon.StyleId = "AgeRatingIcon";
            nameScope.RegisterName("ProgramList", programList);
            if (programList.StyleId == null)
                programList.StyleId = "ProgramList";
            CoverImage = coverImage;
            AgeRatingIcon = ageRatingIcon;
            ProgramList = programList;

            var resources = new ResourceDictionary();
            Resources = resources;
            resources.MergedWith = typeof(TvGuidePageStyle);
            resources.Add("TvGuideDataTemplateSelector", new TvGuideDataTemplateSelector());

            this.SetAppThemeColor(BackgroundColorProperty, (Color)FindResource("ColorBg"), (Color)FindResource("ColorBgDarkMode"));

            rootGrid.RowSpacing = 0d;
            rootGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            rootGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(48) });
            rootGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(1) });
            rootGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Star });

            headerGrid.ColumnSpacing = 0d;
            headerGrid.SetBinding(IsVisibleProperty, new Binding("IsCurrentAssetLoaded"));
            headerGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });
            headerGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });

            Grid.SetColumnSpan(promoGradient, 2);
            promoGradient.HeightRequest = 120d;
            promoGradient.SetValue(GradientBoxView.AngleGradientProperty, 0d);
            promoGradient.EndColor = (Color)FindResource("ColorPromoGradientEnd");
            promoGradient.StartColor = (Color)FindResource("ColorPromoGradientStart");
            headerGrid.Children.Add(promoGradient);

            coverGrid.Padding = new Thickness(16d);

            coverImage.WidthRequest = 156d;
            coverImage.HeightRequest = 88d;
            coverImage.BackgroundColor = Color.White;
            coverImage.SetValue(CachedImage.DownsampleToViewSizeProperty, true);
            coverImage.SetValue(CachedImage.LoadingPlaceholderProperty, new FFImageLoading.Forms.ImageSourceConverter().ConvertFromInvariantString("placeholder.png"));
            coverImage.SetBinding(CachedImage.SourceProperty, new Binding(
                "CurrentAsset.CoverUrl",
                converter: (IValueConverter)FindResource("ImageParamsConverter"),
                converterParameter: FindResource("OneChannelCoverCropParams")));
            coverGrid.Children.Add(coverImage);

            coverOverlay.HeightRequest = 50d;
            coverOverlay.SetValue(GradientBoxView.AngleGradientProperty, 90d);
            coverOverlay.EndColor = (Color)FindResource("ColorOverlayLight");
            coverOverlay.StartColor = (Color)FindResource("ColorTransparent");
            coverOverlay.VerticalOptions = LayoutOptions.End;
            coverGrid.Children.Add(coverOverlay);

            liveInfoGrid.Margin = new Thickness(8d);
            liveInfoGrid.HorizontalOptions = LayoutOptions.Start;
            liveInfoGrid.RowSpacing = 0d;
            liveInfoGrid.VerticalOptions = LayoutOptions.End;
            liveInfoGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            liveInfoGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });

            nowLabel.Margin = new Thickness(0d);
            nowLabel.FontFamily = (string)FindResource("FontMedium");
            nowLabel.Style = (Style)FindResource("LabelRoboto14Regular");
            var nowTranslation = new Translation { Key = "sdk.now" };
            nowLabel.Text = (string)((IMarkupExtension)nowTranslation).ProvideValue(
                CreateServiceProvider(Label.TextProperty, nameScope, nowLabel, liveInfoGrid, coverGrid, headerGrid, rootGrid, this));
            nowLabel.TextColor = (Color)FindResource("ColorOverlayContrast");
            liveInfoGrid.Children.Add(nowLabel);

            Grid.SetRow(startTimeLayout, 1);
            startTimeLayout.Orientation = StackOrientation.Horizontal;

            startTimeLabel.Style = (Style)FindResource("LabelRoboto14Regular");
            startTimeLabel.SetBinding(Label.TextProperty, new Binding("CurrentAsset.StartTime"));
            startTimeLabel.TextColor = (Color)FindResource("ColorOverlayContrastLight");
            startTimeLayout.Children.Add(startTimeLabel);

            ageRatingIcon.Margin = (Thickness)FindResource("AgeRatingMargin");
            ageRatingIcon.SetBinding(Controls.AgeRatingIcon.AgeRatingTextProperty, new Binding("CurrentAsset.AgeRating"));
            ageRatingIcon.SetValue(Controls.AgeRatingIcon.FontSizeProperty, 14);
            startTimeLayout.Children.Add(ageRatingIcon);

            liveInfoGrid.Children.Add(startTimeLayout);
            coverGrid.Children.Add(liveInfoGrid);

            playSectionContainer.SetValue(XamlInjectorContainer.KeyProperty, XamlInjectorKeys.PlaySectionControl);
            playSectionContainer.SetBinding(BindingContextProperty, new Binding("CurrentAsset"));
            playSectionContainer.HorizontalOptions = LayoutOptions.End;
            playSectionContainer.VerticalOptions = LayoutOptions.End;
            var playableStyle = new Style(typeof(PlayableControl));
            var playCommandSetter = new Setter { Property = PlayableControl.PlayCommandProperty };
            var playCommandBinding = new CommandBindingExtension { Path = "PlayAssetCommand" };
            playCommandSetter.Value = ((IMarkupExtension<BindingBase>)playCommandBinding).ProvideValue(
                CreateServiceProvider(typeof(Setter).GetRuntimeProperty("Value"), new NameScope(), playCommandSetter, playableStyle, playSectionContainer, coverGrid, headerGrid, rootGrid, this));
            playableStyle.Setters.Add(playCommandSetter);
            playSectionContainer.ControlStyle = playableStyle;
            coverGrid.Children.Add(playSectionContainer);

            progressBar.SetBinding(IsVisibleProperty, new Binding("CurrentAsset.IsCurrent"));
            progressBar.SetBinding(ProgressBarBoxView.ProgressProperty, new Binding("CurrentAsset.ProgressSeconds"));
            progressBar.Style = (Style)FindResource("TalladexProgressBar");
            progressBar.VerticalOptions = LayoutOptions.End;
            coverGrid.Children.Add(progressBar);

            headerGrid.Children.Add(coverGrid);

            Grid.SetColumn(detailsLayout, 1);
            detailsLayout.Padding = new Thickness(0d, 16d, 16d, 16d);
            detailsLayout.Spacing = 4d;

            titleLabel.SetValue(CustomLabel.IsEndTruncationEnabledProperty, true);
            titleLabel.MaxLines = 3;
            titleLabel.Style = (Style)FindResource("LabelRoboto16Regular");
            titleLabel.SetBinding(Label.TextProperty, new Binding("CurrentAsset.Title"));
            titleLabel.TextColor = (Color)FindResource("ColorOverlayContrast");
            detailsLayout.Children.Add(titleLabel);

            genreLabel.LineBreakMode = LineBreakMode.TailTruncation;
            genreLabel.Style = (Style)FindResource("LabelRoboto14Regular");
            genreLabel.SetBinding(Label.TextProperty, new Binding("CurrentAsset.Genre"));
            genreLabel.TextColor = (Color)FindResource("ColorOverlayContrastLight");
            detailsLayout.Children.Add(genreLabel);

            headerGrid.Children.Add(detailsLayout);
            rootGrid.Children.Add(headerGrid);

            Grid.SetRow(datePickerGrid, 1);
            datePickerGrid.SetAppThemeColor(BackgroundColorProperty, (Color)FindResource("ColorCardsBg"), (Color)FindResource("ColorCardsBgDarkMode"));

            datePicker.SetValue(Xamarin.Forms.Layout.PaddingProperty, new Thickness(16d, 0d));
            datePicker.HorizontalOptions = LayoutOptions.Start;
            datePicker.SetBinding(IsVisibleProperty, new Binding(
                "Model.LiveData.AvailableDays.Items.Count",
                converter: (IValueConverter)FindResource("NumberValueToVisibilityConverter")));
            datePicker.SetAppThemeColor(VellaTixDatePicker.TextColorProperty, (Color)FindResource("ColorText"), (Color)FindResource("ColorTextDarkMode"));
            // The controller takes the picked day under its own name (the guide view models' is DatePickerDroidAcceptAction).
            datePicker.SetBinding(VellaTixDatePicker.AcceptActionProperty, new Binding("OnDatePickerAcceptAction"));
            datePickerGrid.Children.Add(datePicker);
            rootGrid.Children.Add(datePickerGrid);

            Grid.SetRow(divider, 2);
            divider.BackgroundColor = (Color)FindResource("ColorDivider");
            rootGrid.Children.Add(divider);

            Grid.SetRow(programListGrid, 3);

            programList.WidthRequest = (double)FindResource("ScreenWidthDIu");
            programList.SetAppThemeColor(BackgroundColorProperty, (Color)FindResource("ColorCardsBg"), (Color)FindResource("ColorCardsBgDarkMode"));
            programList.ContentPadding = (Thickness)FindResource("ContentPaddingBottomNavigationBar");
            programList.ItemTemplate = (DataTemplate)FindResource("TvGuideDataTemplateSelector");
            programList.SetBinding(DordenorGridView.ItemsSourceProperty, new Binding("Model.ProgramsList"));
            programList.SetValue(DordenorGridView.SharedViewPoolProperty, false);
            programListGrid.Children.Add(programList);

            loadingLayout.SetBinding(IsVisibleProperty, new Binding("IsLoadingIndicatorVisible"));
            loadingLayout.VerticalOptions = LayoutOptions.CenterAndExpand;
            loadingIndicator.SetBinding(ActivityIndicator.IsRunningProperty, new Binding("IsLoadingIndicatorVisible"));
            loadingLayout.Children.Add(loadingIndicator);
            programListGrid.Children.Add(loadingLayout);

            emptyListLayout.SetBinding(IsVisibleProperty, new Binding("Model.IsEmptyProgramList"));
            emptyListLayout.VerticalOptions = LayoutOptions.CenterAndExpand;

            emptyListBox.Margin = new Thickness(24d, 5d, 24d, 2d);
            emptyListBox.BackgroundColor = (Color)FindResource("ErrorBoxViewBlueColor");
            emptyListBox.Icon = (string)FindResource("FontIconInfo");
            emptyListBox.SetAppThemeColor(ErrorBoxView.IconColorProperty, (Color)FindResource("ErrorIconBlueColor"), (Color)FindResource("ErrorIconBlueColor"));
            emptyListBox.SetValue(ErrorBoxView.LinesProperty, 4);
            emptyListBox.SetBinding(ErrorBoxView.TextProperty, new Binding("Model.ProgramListEmptyAlert"));
            emptyListBox.SetAppThemeColor(ErrorBoxView.TextColorProperty, (Color)FindResource("ErrorTextBlueColor"), (Color)FindResource("ErrorIconBlueColor"));
            emptyListLayout.Children.Add(emptyListBox);
            programListGrid.Children.Add(emptyListLayout);

            rootGrid.Children.Add(programListGrid);

            Content = rootGrid;
        }

        /// <summary>
        /// Page resources shadow application resources; a missing key throws instead of returning
        /// null, so the casts at each call site fail loudly.
        /// </summary>
        private object FindResource(string key)
        {
            if (Resources != null && Resources.TryGetValue(key, out var value))
                return value;
            // Falls back to application-wide resources, skipped when no Application instance
            // exists.
            if (Application.Current != null && Application.Current.Resources.TryGetValue(key, out value))
                return value;
            throw new KeyNotFoundException($"Resource '{key}' not found.");
        }

        /// <summary>
        /// Builds the context a markup extension expects when called from code: the target object
        /// first, then its parents outward to the page, so lookups walk the same chain XAML would.
        /// </summary>
        private static IServiceProvider CreateServiceProvider(object targetProperty, INameScope nameScope, params object[] objectAndParents)
        {
            var serviceProvider = new XamlServiceProvider();
            // One provider object answers both services, so reference lookups resolve through the
            // given name scope.
            var valueTargetProvider = new SimpleValueTargetProvider(objectAndParents, targetProperty, nameScope);
            serviceProvider.Add(typeof(IProvideValueTarget), valueTargetProvider);
            serviceProvider.Add(typeof(IReferenceProvider), valueTargetProvider);
            return serviceProvider;
        }
    }
}
