/*
 * Builds in code a two-column landscape page. A 320-wide left column shows the current programme's
 * cover, play control, progress bar and details, and the remaining width holds a day picker, a
 * divider and the programme grid with loading and empty overlays. Two markup extensions, a command
 * binding and a translation, are evaluated by hand, each given the element chain up to the page.
 * The three named controls are registered in the page's name scope just before the finished tree
 * becomes Content.
 */
using System;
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
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class OneChannelLandscapePage : BaseTemplatedPage
    {
        private CachedImage CoverImage;
        private global::VellaTix.Sdk.XF.Controls.AgeRatingIcon AgeRatingIcon;
        private DordenorGridView ProgramList;

        public OneChannelLandscapePage()
        {
            // Set before the tree is built, so every child inherits the controller as its binding
            // context once it is parented, and each path in InitializeComponent is resolved
            // against it.
            BindingContext = GetDependency<global::VellaTix.Sdk.XF.Controllers.OneChannelPageController>();
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            var nameScope = NameScope.GetNameScope(this) ?? new NameScope();
            NameScope.SetNameScope(this, nameScope);

            Resources = new ResourceDictionary { MergedWith = typeof(TvGuidePageStyle) };
            Resources.Add("TvGuideDataTemplateSelector", new TvGuideDataTemplateSelector());
            this.SetAppThemeColor(VisualElement.BackgroundColorProperty, (Color)FindResource("ColorBg"), (Color)FindResource("ColorBgDarkMode"));

            var rootGrid = new Grid { ColumnSpacing = 0 };
            rootGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(320) });
            rootGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });

            // Current programme column
            var currentAssetGrid = new Grid { RowSpacing = 0 };
            currentAssetGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            currentAssetGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Star });

            var coverGrid = new Grid();
            coverGrid.SetBinding(VisualElement.IsVisibleProperty, "IsCurrentAssetLoaded");

            CoverImage = new CachedImage
            {
                WidthRequest = 320,
                BackgroundColor = Color.White,
                DownsampleToViewSize = true,
                LoadingPlaceholder = "placeholder.png"
            };
            CoverImage.SetBinding(CachedImage.SourceProperty, new Binding(
                "CurrentAsset.CoverUrl",
                converter: (IValueConverter)FindResource("ImageParamsConverter"),
                converterParameter: FindResource("OneChannelCoverCropParams")));
            coverGrid.Children.Add(CoverImage);

            var playSection = new XamlInjectorContainer
            {
                WidthRequest = 88,
                HeightRequest = 88,
                HorizontalOptions = LayoutOptions.End,
                VerticalOptions = LayoutOptions.End
            };
            playSection.SetValue(XamlInjectorContainer.KeyProperty, XamlInjectorKeys.PlaySectionControl);
            playSection.SetBinding(BindableObject.BindingContextProperty, "CurrentAsset");

            var playControlStyle = new Style(typeof(PlayableControl));
            var playCommandSetter = new Setter { Property = PlayableControl.PlayCommandProperty };
            playCommandSetter.Value = ((IMarkupExtension<BindingBase>)new CommandBindingExtension { Path = "PlayAssetCommand" })
                .ProvideValue(CreateServiceProvider(nameScope, typeof(Setter).GetProperty("Value"),
                    playCommandSetter, playControlStyle, playSection, coverGrid, currentAssetGrid, rootGrid, this));
            playControlStyle.Setters.Add(playCommandSetter);
            playControlStyle.Setters.Add(new Setter { Property = PlayableControl.IconSizeProperty, Value = 40d });
            playSection.ControlStyle = playControlStyle;
            coverGrid.Children.Add(playSection);

            var progressBar = new ProgressBarBoxView
            {
                HeightRequest = 4,
                VerticalOptions = LayoutOptions.End
            };
            progressBar.SetBinding(VisualElement.IsVisibleProperty, "CurrentAsset.IsCurrent");
            progressBar.SetBinding(ProgressBarBoxView.ProgressProperty, "CurrentAsset.ProgressSeconds");
            progressBar.Style = (Style)FindResource("TalladexProgressBar");
            coverGrid.Children.Add(progressBar);

            currentAssetGrid.Children.Add(coverGrid);

            var infoGrid = new Grid();
            Grid.SetRow(infoGrid, 1);

            var gradient = new GradientBoxView();
            gradient.SetValue(GradientBoxView.AngleGradientProperty, 330d);
            gradient.EndColor = (Color)FindResource("ColorPromoGradientEnd");
            gradient.StartColor = (Color)FindResource("ColorPromoGradientStart");
            infoGrid.Children.Add(gradient);

            var infoStack = new StackLayout
            {
                Padding = new Thickness(24),
                Spacing = 0
            };
            infoStack.SetBinding(VisualElement.IsVisibleProperty, "IsCurrentAssetLoaded");

            var headerGrid = new Grid { ColumnSpacing = 4 };
            headerGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });
            headerGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });

            var nowLabel = new Label
            {
                Margin = new Thickness(0),
                FontFamily = (string)FindResource("FontMedium"),
                Style = (Style)FindResource("LabelRoboto14Regular"),
                TextColor = (Color)FindResource("ColorOverlayContrast")
            };
            var formattedText = new FormattedString();
            var nowSpan = new Span();
            nowSpan.Text = (string)((IMarkupExtension)new Translation { Key = "sdk.now" })
                .ProvideValue(CreateServiceProvider(nameScope, Span.TextProperty,
                    nowSpan, formattedText, nowLabel, headerGrid, infoStack, infoGrid, currentAssetGrid, rootGrid, this));
            formattedText.Spans.Add(nowSpan);
            formattedText.Spans.Add(new Span { Text = "," });
            nowLabel.FormattedText = formattedText;
            headerGrid.Children.Add(nowLabel);

            var startTimeLabel = new CustomLabel
            {
                HorizontalOptions = LayoutOptions.Start,
                Style = (Style)FindResource("LabelRoboto14Regular"),
                TextColor = (Color)FindResource("ColorOverlayContrastLight")
            };
            Grid.SetColumn(startTimeLabel, 1);
            startTimeLabel.SetBinding(Label.TextProperty, "CurrentAsset.StartTime");
            headerGrid.Children.Add(startTimeLabel);

            AgeRatingIcon = new global::VellaTix.Sdk.XF.Controls.AgeRatingIcon
            {
                Margin = (Thickness)FindResource("AgeRatingMargin"),
                HorizontalOptions = LayoutOptions.End
            };
            Grid.SetColumn(AgeRatingIcon, 1);
            AgeRatingIcon.SetBinding(global::VellaTix.Sdk.XF.Controls.AgeRatingIcon.AgeRatingTextProperty, "CurrentAsset.AgeRating");
            AgeRatingIcon.SetValue(global::VellaTix.Sdk.XF.Controls.AgeRatingIcon.FontSizeProperty, 14);
            headerGrid.Children.Add(AgeRatingIcon);

            infoStack.Children.Add(headerGrid);

            var titleLabel = new CustomLabel
            {
                MaxLines = 5,
                Style = (Style)FindResource("Label24Light"),
                TextColor = (Color)FindResource("ColorOverlayContrast")
            };
            titleLabel.SetValue(CustomLabel.IsEndTruncationEnabledProperty, true);
            titleLabel.SetValue(CustomLabel.LineHeightMultipleProperty, 1d);
            titleLabel.SetBinding(Label.TextProperty, "CurrentAsset.Title");
            infoStack.Children.Add(titleLabel);

            var genreLabel = new Label
            {
                Margin = new Thickness(0, 4),
                LineBreakMode = LineBreakMode.TailTruncation,
                Style = (Style)FindResource("LabelRoboto14Regular"),
                TextColor = (Color)FindResource("ColorOverlayContrastLight")
            };
            genreLabel.SetBinding(Label.TextProperty, "CurrentAsset.Genre");
            infoStack.Children.Add(genreLabel);

            infoGrid.Children.Add(infoStack);
            currentAssetGrid.Children.Add(infoGrid);
            rootGrid.Children.Add(currentAssetGrid);

            // Programme list column
            var programsGrid = new Grid { RowSpacing = 0 };
            Grid.SetColumn(programsGrid, 1);
            programsGrid.SetAppThemeColor(VisualElement.BackgroundColorProperty, (Color)FindResource("ColorCardsBg"), (Color)FindResource("ColorCardsBgDarkMode"));
            programsGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(48) });
            programsGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(1) });
            programsGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Star });

            var datePicker = new VellaTixDatePicker
            {
                HorizontalOptions = LayoutOptions.Start
            };
            datePicker.SetValue(Xamarin.Forms.Layout.PaddingProperty, new Thickness(40, 0));
            datePicker.SetBinding(VisualElement.IsVisibleProperty, new Binding(
                "Model.LiveData.AvailableDays.Items.Count",
                converter: (IValueConverter)FindResource("NumberValueToVisibilityConverter")));
            datePicker.SetAppThemeColor(VellaTixDatePicker.TextColorProperty, (Color)FindResource("ColorText"), (Color)FindResource("ColorTextDarkMode"));
            // The controller takes the picked day under its own name (the guide view models' is DatePickerDroidAcceptAction).
            datePicker.SetBinding(VellaTixDatePicker.AcceptActionProperty, new Binding("OnDatePickerAcceptAction"));
            programsGrid.Children.Add(datePicker);

            var divider = new BoxView { BackgroundColor = (Color)FindResource("ColorDivider") };
            Grid.SetRow(divider, 1);
            programsGrid.Children.Add(divider);

            var programListGrid = new Grid { Padding = new Thickness(40, 0) };
            Grid.SetRow(programListGrid, 2);

            ProgramList = new DordenorGridView
            {
                WidthRequest = (double)FindResource("OneChannelPageGridWidthTablet"),
                ContentPadding = (Thickness)FindResource("ContentPaddingBottomNavigationBar"),
                ItemTemplate = (DataTemplate)FindResource("TvGuideDataTemplateSelector")
            };
            ProgramList.SetAppThemeColor(VisualElement.BackgroundColorProperty, (Color)FindResource("ColorCardsBg"), (Color)FindResource("ColorCardsBgDarkMode"));
            ProgramList.SetBinding(DordenorGridView.ItemsSourceProperty, "Model.ProgramsList");
            ProgramList.SetValue(DordenorGridView.SharedViewPoolProperty, false);
            programListGrid.Children.Add(ProgramList);

            var loadingStack = new StackLayout { VerticalOptions = LayoutOptions.CenterAndExpand };
            loadingStack.SetBinding(VisualElement.IsVisibleProperty, "IsLoadingIndicatorVisible");
            var loadingIndicator = new ActivityIndicator();
            loadingIndicator.SetBinding(ActivityIndicator.IsRunningProperty, "IsLoadingIndicatorVisible");
            loadingStack.Children.Add(loadingIndicator);
            programListGrid.Children.Add(loadingStack);

            var emptyStack = new StackLayout { VerticalOptions = LayoutOptions.CenterAndExpand };
            emptyStack.SetBinding(VisualElement.IsVisibleProperty, "Model.IsEmptyProgramList");
            var emptyBox = new ErrorBoxView
            {
                Margin = new Thickness(24, 5, 24, 2),
                BackgroundColor = (Color)FindResource("ErrorBoxViewBlueColor"),
                Icon = (string)FindResource("FontIconInfo")
            };
            emptyBox.SetAppThemeColor(ErrorBoxView.IconColorProperty, (Color)FindResource("ErrorIconBlueColor"), (Color)FindResource("ErrorIconBlueColor"));
            emptyBox.SetValue(ErrorBoxView.LinesProperty, 4);
            emptyBox.SetBinding(ErrorBoxView.TextProperty, "Model.ProgramListEmptyAlert");
            emptyBox.SetAppThemeColor(ErrorBoxView.TextColorProperty, (Color)FindResource("ErrorTextBlueColor"), (Color)FindResource("ErrorIconBlueColor"));
            emptyStack.Children.Add(emptyBox);
            programListGrid.Children.Add(emptyStack);

            programsGrid.Children.Add(programListGrid);
            rootGrid.Children.Add(programsGrid);

            RegisterName(nameScope, "CoverImage", CoverImage);
            RegisterName(nameScope, "AgeRatingIcon", AgeRatingIcon);
            RegisterName(nameScope, "ProgramList", ProgramList);

            Content = rootGrid;
        }

        private object FindResource(string key)
        {
            // Page-level resources are checked first, so a key defined here shadows the
            // application's; otherwise the lookup falls back to Application.Current, and with no
            // application it yields null.
            if (Resources.TryGetValue(key, out var value))
                return value;
            // The ResourceDictionary indexer throws for a key missing from an existing application
            // rather than returning null.
            return Application.Current?.Resources[key];
        }

        /// <summary>
        /// objectAndParents lists the target first, then each ancestor up to the page, so markup
        /// extensions can resolve the element they set and walk its parents.
        /// </summary>
        private IServiceProvider CreateServiceProvider(INameScope nameScope, object targetProperty, params object[] objectAndParents)
        {
            var serviceProvider = new XamlServiceProvider();
            var valueTargetProvider = new SimpleValueTargetProvider(objectAndParents, targetProperty, nameScope);
            // The same provider answers both interfaces, so target and reference lookups see one
            // element chain.
            serviceProvider.Add(typeof(IProvideValueTarget), valueTargetProvider);
            serviceProvider.Add(typeof(IReferenceProvider), valueTargetProvider);
            return serviceProvider;
        }

        private static void RegisterName(INameScope nameScope, string name, Element element)
        {
            nameScope.RegisterName(name, element);
            // StyleId is set from the registered name only when still unset, keeping any value
            // assigned earlier.
            if (element.StyleId == null)
                element.StyleId = name;
        }
    }
}
