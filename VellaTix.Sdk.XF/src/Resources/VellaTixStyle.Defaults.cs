/*
 * Fills this resource dictionary with the values, styles and converters that the SDK's XAML looks
 * up by key. Screen size and platform flags are read once. Colours and fonts stored under other
 * names are copied from theme keys that must already be in this dictionary. Most styles are built
 * by four small helpers that bind font and colour through DynamicResource, so they follow later
 * theme changes. The method writes with the indexer, so any key it sets again replaces the earlier
 * value.
 */
using Autofac;
using VellaTix.Sdk.Abstractions.Services;
using VellaTix.Sdk.Portable.Infrastructure;
using VellaTix.Sdk.XF.Controls;
using VellaTix.Sdk.XF.Converters;
using VellaTix.Sdk.XF.Tiles;
using Xamarin.Forms;
using Xamarin.Forms.Internals;

namespace VellaTix.Sdk.XF.Resources
{
    /// <summary>
    /// Resources the SDK's XAML looks up by StaticResource that no other dictionary defines: plain
    /// styles built from their names (font size and weight from the name, colours from the theme
    /// keys), font sizes, margins and flags. They are added before the XAML and the app's own
    /// dictionaries, so any of those may replace them.
    /// </summary>
    public partial class VellaTixStyle
    {
        private void AddDefaultResources()
        {
            // Needs the Autofac container to be built before this runs. The width and height are
            // stored as they are at this moment, and nothing here updates them later.
            var screenDimensionsManager = AppContainer.Container.Resolve<IScreenDimensionsManager>();
            this["ScreenWidthDIu"] = screenDimensionsManager.ScreenWidthDIu;
            this["ScreenHeightDIu"] = screenDimensionsManager.ScreenHeightDIu;

            // Plain booleans, so XAML can switch on the platform through a StaticResource.
            this["OnAndroid"] = Device.RuntimePlatform == Device.Android;
            this["OnIos"] = Device.RuntimePlatform == Device.iOS;

            // Font sizes.
            this["ExtraSmallFontSize"] = 10d;
            // Sizes are doubles because the font-size and layout properties they feed are doubles.
            // A StaticResource value is not converted, so an int here would not match those
            // properties.
            this["SmallFontSize"] = 12d;
            this["MediumFontSize"] = 14d;
            this["LargeFontSize"] = 16d;
            this["ExtraLargeFontSize"] = 20d;
            this["PositionIndicatorSize"] = 8d;
            this["SelectedPositionIndicatorScale"] = 1.5d;

            // Corners, margins and paddings.
            this["ButtonCornerRadius"] = 4;
            // The corner radii keep the numeric type their consumers expect. The button radius
            // above is an int, while the frame and tile radii are floats.
            this["FrameCornerRadius"] = 8f;
            this["TileCornerRadius"] = 4f;
            // Two-argument Thickness means horizontal then vertical: 4 on the left and right, 0 on
            // the top and bottom.
            this["AgeRatingMargin"] = new Thickness(4, 0);
            this["AssetHeaderMargin"] = new Thickness(0);
            this["SubheaderMargin"] = new Thickness(16, 8);
            this["CarouselsSubheaderMargin"] = new Thickness(16, 8);
            this["CellSearchSubheaderMargin"] = new Thickness(16, 8);
            // Picks its value by device idiom when used: 16 horizontal on phones, 24 on tablets,
            // with 8 vertical in both cases.
            this["CellSubheaderMargin"] = new OnIdiom<Thickness> { Phone = new Thickness(16, 8), Tablet = new Thickness(24, 8) };
            this["HorizontalContentThickness"] = new Thickness(16, 0);
            this["TableViewPadding"] = new Thickness(16, 12);
            // Four-argument form, so only the left side gets 16.
            this["TableViewMarginSeparator"] = new Thickness(16, 0, 0, 0);
            this["PositionIndicatorMargin"] = new Thickness(2);

            // Grids and images.
            this["MaxPhotoCellsInRow"] = 2;
            this["MaxPosterCellsInRow"] = 3;
            this["ImageRetryCountConfig"] = 3;
            this["ImageRetryDelayConfig"] = 250;

            // Colours and fonts under other names.
            this["NonImageBackgroundColor"] = ColorOf("ColorCardsBg");
            this["WhiteText"] = Color.White;
            // The divider "colours" are styles: DevicesListPage sets them as ListView.Style / BoxView.Style.
            this["ListViewDividerColorDroid"] = new Style(typeof(ListView)) { Setters = { new Setter { Property = ListView.SeparatorColorProperty, Value = ColorOf("ColorDivider") } } };
            this["ListViewDividerColorIos"] = new Style(typeof(ListView)) { Setters = { new Setter { Property = ListView.SeparatorColorProperty, Value = ColorOf("ColorDividerIos") } } };
            this["BoxViewDividerColorDroid"] = new Style(typeof(BoxView)) { Setters = { new Setter { Property = VisualElement.BackgroundColorProperty, Value = ColorOf("ColorDivider") } } };
            this["BoxViewDividerColorIos"] = new Style(typeof(BoxView)) { Setters = { new Setter { Property = VisualElement.BackgroundColorProperty, Value = ColorOf("ColorDividerIos") } } };
            // FontOf gives null when the font key is missing or its value is not a string.
            this["ArimoRegular"] = FontOf("FontRegular");
            this["ArimoSemiBold"] = FontOf("FontMedium");

            // One converter instance is shared by every binding that names these keys.
            this["NullValueToBoolConverter"] = new NullValueToBoolConverter();
            this["DefaultValueForNullConverter"] = new DefaultValueForNullConverter();
            this["BannersContainerPaddingConverter"] = new BannersContainerPaddingConverter();

            // Label styles: size and weight from the name.
            AddLabelStyle("LabelRoboto12Regular", 12, "FontRegular");
            AddLabelStyle("LabelRoboto14Regular", 14, "FontRegular");
            AddLabelStyle("LabelRoboto14Medium", 14, "FontMedium");
            AddLabelStyle("LabelRoboto16Regular", 16, "FontRegular");
            AddLabelStyle("Label12SanFranciscoRegular", 12, "FontRegular");
            AddLabelStyle("Label13SanFranciscoRegular", 13, "FontRegular");
            AddLabelStyle("Label1314Regular", 13, "FontRegular");
            AddLabelStyle("Label1415Medium", 14, "FontMedium");
            AddLabelStyle("LabelTopSection1415MediumRegular", 14, "FontMedium");
            AddLabelStyle("Label1615Regular", 16, "FontRegular");
            AddLabelStyle("Label16Light", 16, "FontLight");
            AddLabelStyle("Label34Light", 34, "FontLight");
            AddLabelStyle("LabelHind16Bold", 16, "FontBold");
            AddLabelStyle("LabelHind16Light", 16, "FontLight");
            AddLabelStyle("LabelLight", 14, "FontLight");
            AddLabelStyle("LabelRegular", 14, "FontRegular");
            AddLabelStyle("LabelMedium", 14, "FontMedium");
            AddLabelStyle("LabelSubHeader", 16, "FontMedium");
            AddLabelStyle("LabelMessageTitle", 18, "FontMedium");
            AddLabelStyle("LabelMessageContent", 14, "FontRegular");
            AddLabelStyle("TitleIosPopupTemplate", 17, "FontMedium");
            AddLabelStyle("ListItemText", 16, "FontRegular");
            AddLabelStyle("StatusLabel", 12, "FontRegular");
            AddLabelStyle("HelpLabelHtmlStyle", 14, "FontRegular");
            AddLabelStyle("BannerListCellTitleStyle", 14, "FontMedium");
            AddLabelStyle("BannerListCellSubtitleStyle", 12, "FontRegular", "ColorTextLight");
            AddLabelStyle("BannerStandardCellTextStyle", 14, "FontRegular", "ColorOverlayContrast");
            // AddLabelStyle returns the same Style instance it stored, so this extra uppercase
            // setter ends up in the dictionary entry. It has to be added before the style is
            // applied to any element.
            AddLabelStyle("CapitalLabel1415Medium", 14, "FontMedium").Setters.Add(new Setter { Property = Label.TextTransformProperty, Value = TextTransform.Uppercase });
            AddLabelStyle("CapitalLabel1415MediumUrban", 14, "FontMedium").Setters.Add(new Setter { Property = Label.TextTransformProperty, Value = TextTransform.Uppercase });

            // Icon font labels.
            AddIconStyle("IconBase", 24);
            AddIconStyle("IconPlayer", 24, "ColorOverlayContrast");
            AddIconStyle("FilterIconStyle", 24);
            AddIconStyle("NoTimeshiftIcon", 16);
            AddIconStyle("RestrictionInfoIcon", 16);
            AddIconStyle("EyeIconControlStyle", 24);
            AddIconStyle("AccessibilityIconsControlStyle", 16);
            this["IconWithFontOnPlayer"] = new Style(typeof(StackLayout)) { Setters = { new Setter { Property = StackLayout.SpacingProperty, Value = 4d } } };

            // Entries.
            AddEntryStyle("Entry13SanFranciscoRegular", 13);
            AddEntryStyle("FloatingLabelTemplate", 14);
            AddEntryStyle("CustomEntryStyle", 14);

            // Buttons.
            AddButtonStyle("Label1415MediumButton", "ColorSecondary", "ColorSecondaryContrast");
            AddButtonStyle("Label1415MediumButtonBuyButton", "ColorSecondary", "ColorSecondaryContrast");
            AddButtonStyle("ProductHeaderBuyButtonStyle", "ColorSecondary", "ColorSecondaryContrast");
            AddButtonStyle("TertiaryButtonStyle", "ColorTertiary", "ColorTertiaryContrast");
            // The popup buttons have a transparent background, so only the text colour sets them
            // apart.
            AddButtonStyle("PositiveIosPopupTemplate", "ColorTransparent", "ColorSecondary");
            AddButtonStyle("NegativeIosPopupTemplate", "ColorTransparent", "ColorText");

            // Boxes, bars and layouts.
            this["SeparatorBoxView"] = new Style(typeof(BoxView))
            {
                Setters =
                {
                    new Setter { Property = VisualElement.HeightRequestProperty, Value = 1d },
                    new Setter { Property = BoxView.ColorProperty, Value = new DynamicResource("ColorDivider") }
                }
            };
            // Draws a 4-unit-high gradient that starts from the themed ColorShadowStart and fades
            // to transparent.
            this["DividerShadowStyle"] = new Style(typeof(GradientBoxView))
            {
                Setters =
                {
                    new Setter { Property = VisualElement.HeightRequestProperty, Value = 4d },
                    new Setter { Property = GradientBoxView.StartColorProperty, Value = new DynamicResource("ColorShadowStart") },
                    new Setter { Property = GradientBoxView.EndColorProperty, Value = Color.Transparent }
                }
            };
            // BoxView.Color paints the track with ColorOverlay40, and ProgressColor paints the
            // filled part with ColorSecondary.
            this["TalladexProgressBar"] = new Style(typeof(ProgressBarBoxView))
            {
                Setters =
                {
                    new Setter { Property = VisualElement.HeightRequestProperty, Value = 4d },
                    new Setter { Property = BoxView.ColorProperty, Value = new DynamicResource("ColorOverlay40") },
                    new Setter { Property = ProgressBarBoxView.ProgressColorProperty, Value = new DynamicResource("ColorSecondary") }
                }
            };
            // The unselected indicators use ColorTextLight and the selected one uses
            // ColorSecondary, both following theme changes.
            this["IndicatorViewStyle"] = new Style(typeof(IndicatorView))
            {
                Setters =
                {
                    new Setter { Property = IndicatorView.IndicatorColorProperty, Value = new DynamicResource("ColorTextLight") },
                    new Setter { Property = IndicatorView.SelectedIndicatorColorProperty, Value = new DynamicResource("ColorSecondary") }
                }
            };
            // Only sets 8 units of spacing between the stacked children.
            this["RadioGroupStyle"] = new Style(typeof(StackLayout)) { Setters = { new Setter { Property = StackLayout.SpacingProperty, Value = 8d } } };
        }

        /// <summary>
        /// Font and colour go through DynamicResource, so a theme swap after this point still
        /// restyles labels. A repeated key overwrites the earlier style.
        /// </summary>
        private Style AddLabelStyle(string key, double fontSize, string fontKey, string colorKey = "ColorText")
        {
            var style = new Style(typeof(Label))
            {
                Setters =
                {
                    new Setter { Property = Label.FontSizeProperty, Value = fontSize },
                    new Setter { Property = Label.FontFamilyProperty, Value = new DynamicResource(fontKey) },
                    new Setter { Property = Label.TextColorProperty, Value = new DynamicResource(colorKey) }
                }
            };
            this[key] = style;
            return style;
        }

        /// <summary>
        /// Same shape as the label styles, but the font is fixed to the IconFont key. Nothing is
        /// returned, so callers can't add setters.
        /// </summary>
        private void AddIconStyle(string key, double fontSize, string colorKey = "ColorText")
        {
            this[key] = new Style(typeof(Label))
            {
                Setters =
                {
                    new Setter { Property = Label.FontSizeProperty, Value = fontSize },
                    new Setter { Property = Label.FontFamilyProperty, Value = new DynamicResource("IconFont") },
                    new Setter { Property = Label.TextColorProperty, Value = new DynamicResource(colorKey) }
                }
            };
        }

        /// <summary>
        /// The font is fixed to FontRegular and the colour to ColorText; only the size is a
        /// parameter.
        /// </summary>
        private void AddEntryStyle(string key, double fontSize)
        {
            this[key] = new Style(typeof(Entry))
            {
                Setters =
                {
                    new Setter { Property = Entry.FontSizeProperty, Value = fontSize },
                    new Setter { Property = Entry.FontFamilyProperty, Value = new DynamicResource("FontRegular") },
                    new Setter { Property = Entry.TextColorProperty, Value = new DynamicResource("ColorText") }
                }
            };
        }

        /// <summary>
        /// The text size is fixed at 14. Background and text colours are looked up dynamically by
        /// the given keys.
        /// </summary>
        private void AddButtonStyle(string key, string backgroundKey, string textKey)
        {
            this[key] = new Style(typeof(Button))
            {
                Setters =
                {
                    new Setter { Property = Button.FontSizeProperty, Value = 14d },
                    new Setter { Property = Button.FontFamilyProperty, Value = new DynamicResource("FontMedium") },
                    new Setter { Property = VisualElement.BackgroundColorProperty, Value = new DynamicResource(backgroundKey) },
                    new Setter { Property = Button.TextColorProperty, Value = new DynamicResource(textKey) }
                }
            };
        }

        /// <summary>
        /// Returns Color.Default when the key is absent or holds something other than a Color. A
        /// hex string, for instance, is not converted.
        /// </summary>
        private Color ColorOf(string key) => TryGetValue(key, out var value) && value is Color color ? color : Color.Default;

        /// <summary>
        /// Returns null when the key is absent or its value is not a string.
        /// </summary>
        private string FontOf(string key) => TryGetValue(key, out var value) ? value as string : null;
    }
}
