/*
 * Defines two static color sets, brand colors and theme colors, as ColorsDictionary entries keyed
 * by resource name. An entry is either a fixed hex color or a ReferencedColor.FromBase value that
 * names another key instead of holding a color, sometimes with an alpha factor from MultiplyAlpha.
 * Both properties are expression-bodied, so each read returns a freshly built dictionary.
 */
using VellaTix.Sdk.XF.Helpers;
using Xamarin.Forms;

namespace Beltetec.XF.Resources
{
    public class BeltetecColors
    {
        /// <summary>
        /// Brand palette. References can chain: ColorActiveTabIosBar names ColorTertiary, which
        /// names ColorSecondary (#ea1d57). The dictionary also holds a non-color value,
        /// IsLightTheme set to false, alongside the colors.
        /// </summary>
        public static ColorsDictionary BrandColors => new ColorsDictionary
        {
            {"ColorPrimary", Color.FromHex("#37a1da")},
            {"ColorPrimaryLight", Color.FromHex("#63beef")},
            {"ColorPrimaryDark", Color.FromHex("#0d75ad")},
            {"ColorPrimaryContrast", Color.FromHex("#fff")},
            {"ColorPrimaryContrastLight", ReferencedColor.FromBase("ColorPrimaryContrast").MultiplyAlpha(0.7)},
            {"ColorPrimaryContrastDisabled", ReferencedColor.FromBase("ColorPrimaryContrast").MultiplyAlpha(0.38)},
            {"ColorSecondary", Color.FromHex("#ea1d57")},
            {"ColorSecondaryLight", Color.FromHex("#fa4f7f")},
            {"ColorSecondaryDark", Color.FromHex("#c11948")},
            {"ColorSecondaryContrast", Color.FromHex("#fff")},
            {"ColorSecondaryContrastLight", ReferencedColor.FromBase("ColorSecondaryContrast").MultiplyAlpha(0.7)},
            {"ColorSecondaryContrastDisabled", ReferencedColor.FromBase("ColorSecondaryContrast").MultiplyAlpha(0.38)},
            {"ColorTertiary", ReferencedColor.FromBase("ColorSecondary")},
            {"ColorTertiaryContrast", Color.FromHex("#FFF")},
            {"ColorTertiaryContrastDisabled", ReferencedColor.FromBase("ColorTertiaryContrast").MultiplyAlpha(0.38)},
            {"ColorAppBar", Color.FromHex("#001b2b")},
            {"ColorActiveTabIosBar", ReferencedColor.FromBase("ColorTertiary")},
            {"ColorSplashGradientStart", ReferencedColor.FromBase("ColorPrimaryDark")},
            {"ColorSplashGradientEnd", ReferencedColor.FromBase("ColorPrimary")},
            {"ColorPromoGradientStart", Color.FromHex("#07141c")},
            {"ColorPromoGradientEnd", Color.FromHex("#07141c")},
            {"ColorPageGradientStart", ReferencedColor.FromBase("ColorAppBar")},
            {"ColorPageGradientEnd", ReferencedColor.FromBase("ColorAppBar")},
            {"ColorSubheaderHighlighted", ReferencedColor.FromBase("ColorSecondary")},
            {"IsLightTheme", false}
        };

        /// <summary>
        /// Theme palette for text and layout. ColorTextDisabled applies Xamarin.Forms
        /// Color.MultiplyAlpha directly, which gives white (#ffffff) at alpha 0.2. ColorDivider and
        /// ColorDividerIos derive from ColorText at 0.12 and 0.2. ColorLandscapeChannelBg names
        /// ColorAppBar, a key that is defined in BrandColors rather than here.
        /// </summary>
        public static ColorsDictionary ThemeColors => new ColorsDictionary
        {
            //Texts
            {"ColorText", Color.FromHex("#eee")},
            {"ColorTextLight", Color.FromHex("#999")},
            {"ColorTextDisabled", Color.FromHex("#ffffff").MultiplyAlpha(0.2)},

            //Layout
            {"ColorBg", Color.FromHex("#07141c")},
            {"ColorBgDark", Color.FromHex("#07141c")},
            {"ColorExtraBgDark", Color.FromHex("#000")},
            {"ColorCardsBg", Color.FromHex("#001b2b")},
            {"ColorDivider", ReferencedColor.FromBase("ColorText").MultiplyAlpha(0.12)},
            {"ColorDividerIos", ReferencedColor.FromBase("ColorText").MultiplyAlpha(0.2)},
            {"ColorIosSubheaderBg", ReferencedColor.FromBase("ColorBg")},
            {"ColorProgressBarBg", Color.FromHex("#EEEEEE").MultiplyAlpha(0.12)},
            {"ColorPlayerInfoPanelBg", Color.FromHex("#07141c").MultiplyAlpha(0.9)},
            {"ColorLiveAssetBg", Color.FromHex("#c11948").MultiplyAlpha(0.3)},
            {"ColorAssetMessage", ReferencedColor.FromBase("ColorText")},
            {"ColorLandscapeChannelBg", ReferencedColor.FromBase("ColorAppBar")}
        };
    }
}
