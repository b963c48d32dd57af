/*
 * Defines ready-made colour palettes. Each is a static property that builds a ColorsDictionary
 * mapping string keys to Xamarin.Forms colours, plus a bool IsLightTheme flag. Every palette uses
 * the same key set: primary, secondary and tertiary shades with their contrast colours, derived
 * slots such as gradients, switch, app bar and onboarding button, then a DarkMode copy of each
 * key. Derived slots either repeat a hex literal or name another key as a string through
 * ReferencedColor.FromBase, so those key strings are the links between entries and must match
 * exactly when a key is renamed. Semi-transparent contrast shades come from MultiplyAlpha applied
 * to an opaque base colour.
 */
using VellaTix.Sdk.XF.Helpers;
using Xamarin.Forms;

namespace VellaTix.Sdk.XF.Resources.Colors
{
    public static partial class BrandColors
    {
        /// <summary>
        /// The property is expression-bodied with new, so each read builds a fresh dictionary: a
        /// caller that edits the result changes only its own copy, and every read allocates again.
        /// The grey primary and lime secondary both take black contrast. The Light and Disabled
        /// contrast variants scale black's alpha: #000 is opaque black with alpha 1.0,
        /// MultiplyAlpha(0.56) gives alpha 0.56, and MultiplyAlpha(0.38) gives 0.38. ColorAppBar
        /// repeats the ColorPrimary literal rather than referencing it, so editing ColorPrimary
        /// alone leaves the app bar at #9E9E9E. Each DarkMode entry has the same value as its light
        /// counterpart, and its references name the light keys, not the DarkMode ones.
        /// </summary>
        public static ColorsDictionary GreyLime => new ColorsDictionary()
        {
            {"ColorPrimary",  Color.FromHex("#9E9E9E")},
            {"ColorPrimaryLight", Color.FromHex("#BDBDBD")},
            {"ColorPrimaryDark",  Color.FromHex("#616161")},
            {"ColorPrimaryContrast", Color.FromHex("#000")},
            {"ColorPrimaryContrastLight", Color.FromHex("#000").MultiplyAlpha(0.56)},
            {"ColorPrimaryContrastDisabled", Color.FromHex("#000").MultiplyAlpha(0.38)},

            {"ColorSecondary", Color.FromHex("#CDDC39")},
            {"ColorSecondaryLight", Color.FromHex("#E6EE9C")},
            {"ColorSecondaryDark", Color.FromHex("#9E9D24")},
            {"ColorSecondaryContrast",  Color.FromHex("#000")},
            {"ColorSecondaryContrastLight",  Color.FromHex("#000").MultiplyAlpha(0.56)},
            {"ColorSecondaryContrastDisabled",  Color.FromHex("#000").MultiplyAlpha(0.38)},

            {"ColorTertiary", Color.FromHex("#CDDC39")},
            {"ColorTertiaryContrast", Color.FromHex("#000")},
            {"ColorTertiaryContrastDisabled", ReferencedColor.FromBase("ColorTertiaryContrast").MultiplyAlpha(0.38)},
            {"ColorAppBar", Color.FromHex("#9E9E9E")},
            {"ColorActiveTabIosBar", ReferencedColor.FromBase("ColorTertiary")},
            {"ColorSplashGradientStart", ReferencedColor.FromBase("ColorPrimaryDark")},
            {"ColorSplashGradientEnd", ReferencedColor.FromBase("ColorPrimary")},
            {"ColorPromoGradientStart", ReferencedColor.FromBase("ColorPrimaryDark")},
            {"ColorPromoGradientEnd", ReferencedColor.FromBase("ColorPrimary")},
            {"ColorPageGradientStart", ReferencedColor.FromBase("ColorPrimaryDark")},
            {"ColorPageGradientEnd", ReferencedColor.FromBase("ColorPrimary")},
            {"ColorSubheaderHighlighted", ReferencedColor.FromBase("ColorPrimary")},
            {"ColorSwitch", ReferencedColor.FromBase("ColorSecondary")},
            {"ColorOnBoardingCellButtonBackground", ReferencedColor.FromBase("ColorTertiary")},
            {"ColorOnBoardingCellButtonForeground", Color.FromHex("#000")},

            {"ColorPrimaryDarkMode",  Color.FromHex("#9E9E9E")},
            {"ColorPrimaryLightDarkMode", Color.FromHex("#BDBDBD")},
            {"ColorPrimaryDarkDarkMode",  Color.FromHex("#616161")},
            {"ColorPrimaryContrastDarkMode", Color.FromHex("#000")},
            {"ColorPrimaryContrastLightDarkMode", Color.FromHex("#000").MultiplyAlpha(0.56)},
            {"ColorPrimaryContrastDisabledDarkMode", Color.FromHex("#000").MultiplyAlpha(0.38)},

            {"ColorSecondaryDarkMode", Color.FromHex("#CDDC39")},
            {"ColorSecondaryLightDarkMode", Color.FromHex("#E6EE9C")},
            {"ColorSecondaryDarkDarkMode", Color.FromHex("#9E9D24")},
            {"ColorSecondaryContrastDarkMode",  Color.FromHex("#000")},
            {"ColorSecondaryContrastLightDarkMode",  Color.FromHex("#000").MultiplyAlpha(0.56)},
            {"ColorSecondaryContrastDisabledDarkMode",  Color.FromHex("#000").MultiplyAlpha(0.38)},

            {"ColorTertiaryDarkMode", Color.FromHex("#CDDC39")},
            {"ColorTertiaryContrastDarkMode", Color.FromHex("#000")},
            {"ColorTertiaryContrastDisabledDarkMode", ReferencedColor.FromBase("ColorTertiaryContrast").MultiplyAlpha(0.38)},
            {"ColorAppBarDarkMode", Color.FromHex("#9E9E9E")},
            {"ColorActiveTabIosBarDarkMode", ReferencedColor.FromBase("ColorTertiary")},
            {"ColorSplashGradientStartDarkMode", ReferencedColor.FromBase("ColorPrimaryDark")},
            {"ColorSplashGradientEndDarkMode", ReferencedColor.FromBase("ColorPrimary")},
            {"ColorPromoGradientStartDarkMode", ReferencedColor.FromBase("ColorPrimaryDark")},
            {"ColorPromoGradientEndDarkMode", ReferencedColor.FromBase("ColorPrimary")},
            {"ColorPageGradientStartDarkMode", ReferencedColor.FromBase("ColorPrimaryDark")},
            {"ColorPageGradientEndDarkMode", ReferencedColor.FromBase("ColorPrimary")},
            {"ColorSubheaderHighlightedDarkMode", ReferencedColor.FromBase("ColorPrimary")},
            {"ColorSwitchDarkMode", ReferencedColor.FromBase("ColorSecondary")},
            {"ColorOnBoardingCellButtonBackgroundDarkMode", ReferencedColor.FromBase("ColorTertiary")},
            {"ColorOnBoardingCellButtonForegroundDarkMode", Color.FromHex("#000")},

            {"IsLightTheme",  false}
        };
        /// <summary>
        /// Indigo primary with a red secondary, both paired with white contrast written as the
        /// short hex #fff, which Color.FromHex expands to #FFFFFF. The primary Light contrast uses
        /// MultiplyAlpha(0.56), but the secondary Light contrast uses 0.7, so white on the red
        /// secondary sits at 70 percent opacity against 56 percent on indigo. Both Disabled
        /// variants use 0.38. ColorTertiary repeats the ColorSecondary literal #FF1744 instead of
        /// referencing it. ColorActiveTabIosBar and ColorOnBoardingCellButtonBackground name
        /// ColorTertiary, so they reach the red only through that separate literal. IsLightTheme is
        /// false here, as in every palette in this class, and is stored as a bool beside the
        /// colours.
        /// </summary>
        public static ColorsDictionary IndigoRed => new ColorsDictionary()
        {
            {"ColorPrimary",  Color.FromHex("#3F51B5")},
            {"ColorPrimaryLight", Color.FromHex("#7986CB")},
            {"ColorPrimaryDark",  Color.FromHex("#283593")},
            {"ColorPrimaryContrast", Color.FromHex("#fff")},
            {"ColorPrimaryContrastLight", Color.FromHex("#fff").MultiplyAlpha(0.56)},
            {"ColorPrimaryContrastDisabled", Color.FromHex("#fff").MultiplyAlpha(0.38)},

            {"ColorSecondary", Color.FromHex("#FF1744")},
            {"ColorSecondaryLight", Color.FromHex("#FF5252")},
            {"ColorSecondaryDark", Color.FromHex("#D50000")},
            {"ColorSecondaryContrast",  Color.FromHex("#fff")},
            {"ColorSecondaryContrastLight",  Color.FromHex("#fff").MultiplyAlpha(0.7)},
            {"ColorSecondaryContrastDisabled",  Color.FromHex("#fff").MultiplyAlpha(0.38)},

            {"ColorTertiary", Color.FromHex("#FF1744")},
            {"ColorTertiaryContrast", Color.FromHex("#fff")},
            {"ColorTertiaryContrastDisabled", ReferencedColor.FromBase("ColorTertiaryContrast").MultiplyAlpha(0.38)},
            {"ColorAppBar", Color.FromHex("#3F51B5")},
            {"ColorActiveTabIosBar", ReferencedColor.FromBase("ColorTertiary")},
            {"ColorSplashGradientStart", ReferencedColor.FromBase("ColorPrimaryDark")},
            {"ColorSplashGradientEnd", ReferencedColor.FromBase("ColorPrimary")},
            {"ColorPromoGradientStart", ReferencedColor.FromBase("ColorPrimaryDark")},
            {"ColorPromoGradientEnd", ReferencedColor.FromBase("ColorPrimary")},
            {"ColorPageGradientStart", ReferencedColor.FromBase("ColorPrimaryDark")},
            {"ColorPageGradientEnd", ReferencedColor.FromBase("ColorPrimary")},
            {"ColorSubheaderHighlighted", ReferencedColor.FromBase("ColorPrimary")},
            {"ColorSwitch", ReferencedColor.FromBase("ColorSecondary")},
            {"ColorOnBoardingCellButtonBackground", ReferencedColor.FromBase("ColorTertiary")},
            {"ColorOnBoardingCellButtonForeground", Color.FromHex("#fff")},

            {"ColorPrimaryDarkMode",  Color.FromHex("#3F51B5")},
            {"ColorPrimaryLightDarkMode", Color.FromHex("#7986CB")},
            {"ColorPrimaryDarkDarkMode",  Color.FromHex("#283593")},
            {"ColorPrimaryContrastDarkMode", Color.FromHex("#fff")},
            {"ColorPrimaryContrastLightDarkMode", Color.FromHex("#fff").MultiplyAlpha(0.56)},
            {"ColorPrimaryContrastDisabledDarkMode", Color.FromHex("#fff").MultiplyAlpha(0.38)},

            {"ColorSecondaryDarkMode", Color.FromHex("#FF1744")},
            {"ColorSecondaryLightDarkMode", Color.FromHex("#FF5252")},
            {"ColorSecondaryDarkDarkMode", Color.FromHex("#D50000")},
            {"ColorSecondaryContrastDarkMode",  Color.FromHex("#fff")},
            {"ColorSecondaryContrastLightDarkMode",  Color.FromHex("#fff").MultiplyAlpha(0.7)},
            {"ColorSecondaryContrastDisabledDarkMode",  Color.FromHex("#fff").MultiplyAlpha(0.38)},

            {"ColorTertiaryDarkMode", Color.FromHex("#FF1744")},
            {"ColorTertiaryContrastDarkMode", Color.FromHex("#fff")},
            {"ColorTertiaryContrastDisabledDarkMode", ReferencedColor.FromBase("ColorTertiaryContrast").MultiplyAlpha(0.38)},
            {"ColorAppBarDarkMode", Color.FromHex("#3F51B5")},
            {"ColorActiveTabIosBarDarkMode", ReferencedColor.FromBase("ColorTertiary")},
            {"ColorSplashGradientStartDarkMode", ReferencedColor.FromBase("ColorPrimaryDark")},
            {"ColorSplashGradientEndDarkMode", ReferencedColor.FromBase("ColorPrimary")},
            {"ColorPromoGradientStartDarkMode", ReferencedColor.FromBase("ColorPrimaryDark")},
            {"ColorPromoGradientEndDarkMode", ReferencedColor.FromBase("ColorPrimary")},
            {"ColorPageGradientStartDarkMode", ReferencedColor.FromBase("ColorPrimaryDark")},
            {"ColorPageGradientEndDarkMode", ReferencedColor.FromBase("ColorPrimary")},
            {"ColorSubheaderHighlightedDarkMode", ReferencedColor.FromBase("ColorPrimary")},
            {"ColorSwitchDarkMode", ReferencedColor.FromBase("ColorSecondary")},
            {"ColorOnBoardingCellButtonBackgroundDarkMode", ReferencedColor.FromBase("ColorTertiary")},
            {"ColorOnBoardingCellButtonForegroundDarkMode", Color.FromHex("#fff")},

            {"IsLightTheme",  false}
        };
        /// <summary>
        /// This is the only palette here whose Light and Disabled contrast shades reference their
        /// base key instead of repeating a hex literal. For example, ColorPrimaryContrastLight is
        /// FromBase("ColorPrimaryContrast") with MultiplyAlpha(0.7), so ColorPrimaryContrast is the
        /// single entry those shades name. In the literal-based palettes, changing a contrast
        /// colour means editing each of its lines. Both the orange primary and the cyan secondary
        /// take white contrast, with 0.7 for Light and 0.38 for Disabled. The DarkMode contrast
        /// shades also name ColorPrimaryContrast and ColorSecondaryContrast rather than their
        /// DarkMode keys. ColorAppBar repeats the #FF9800 literal instead of referencing
        /// ColorPrimary.
        /// </summary>
        public static ColorsDictionary OrangeCyan => new ColorsDictionary()
        {
            {"ColorPrimary",  Color.FromHex("#FF9800")},
            {"ColorPrimaryLight", Color.FromHex("#FFB74D")},
            {"ColorPrimaryDark",  Color.FromHex("#EF6C00")},
            {"ColorPrimaryContrast", Color.FromHex("#FFF")},
            {"ColorPrimaryContrastLight", ReferencedColor.FromBase("ColorPrimaryContrast").MultiplyAlpha(0.7)},
            {"ColorPrimaryContrastDisabled", ReferencedColor.FromBase("ColorPrimaryContrast").MultiplyAlpha(0.38)},

            {"ColorSecondary", Color.FromHex("#00BCD4")},
            {"ColorSecondaryLight", Color.FromHex("#80DEEA")},
            {"ColorSecondaryDark", Color.FromHex("#00838F")},
            {"ColorSecondaryContrast",  Color.FromHex("#FFF")},
            {"ColorSecondaryContrastLight",  ReferencedColor.FromBase("ColorSecondaryContrast").MultiplyAlpha(0.7)},
            {"ColorSecondaryContrastDisabled",  ReferencedColor.FromBase("ColorSecondaryContrast").MultiplyAlpha(0.38)},

            {"ColorTertiary", Color.FromHex("#00BCD4")},
            {"ColorTertiaryContrast", Color.FromHex("#FFF")},
            {"ColorTertiaryContrastDisabled", ReferencedColor.FromBase("ColorTertiaryContrast").MultiplyAlpha(0.38)},
            {"ColorAppBar", Color.FromHex("#FF9800")},
            {"ColorActiveTabIosBar", ReferencedColor.FromBase("ColorTertiary")},
            {"ColorSplashGradientStart", ReferencedColor.FromBase("ColorPrimaryDark")},
            {"ColorSplashGradientEnd", ReferencedColor.FromBase("ColorPrimary")},
            {"ColorPromoGradientStart", ReferencedColor.FromBase("ColorPrimaryDark")},
            {"ColorPromoGradientEnd", ReferencedColor.FromBase("ColorPrimary")},
            {"ColorPageGradientStart", ReferencedColor.FromBase("ColorPrimaryDark")},
            {"ColorPageGradientEnd", ReferencedColor.FromBase("ColorPrimary")},
            {"ColorSubheaderHighlighted", ReferencedColor.FromBase("ColorPrimary")},
            {"ColorSwitch", ReferencedColor.FromBase("ColorSecondary")},
            {"ColorOnBoardingCellButtonBackground", ReferencedColor.FromBase("ColorTertiary")},
            {"ColorOnBoardingCellButtonForeground", Color.FromHex("#fff")},

            {"ColorPrimaryDarkMode",  Color.FromHex("#FF9800")},
            {"ColorPrimaryLightDarkMode", Color.FromHex("#FFB74D")},
            {"ColorPrimaryDarkDarkMode",  Color.FromHex("#EF6C00")},
            {"ColorPrimaryContrastDarkMode", Color.FromHex("#FFF")},
            {"ColorPrimaryContrastLightDarkMode", ReferencedColor.FromBase("ColorPrimaryContrast").MultiplyAlpha(0.7)},
            {"ColorPrimaryContrastDisabledDarkMode", ReferencedColor.FromBase("ColorPrimaryContrast").MultiplyAlpha(0.38)},

            {"ColorSecondaryDarkMode", Color.FromHex("#00BCD4")},
            {"ColorSecondaryLightDarkMode", Color.FromHex("#80DEEA")},
            {"ColorSecondaryDarkDarkMode", Color.FromHex("#00838F")},
            {"ColorSecondaryContrastDarkMode",  Color.FromHex("#FFF")},
            {"ColorSecondaryContrastLightDarkMode",  ReferencedColor.FromBase("ColorSecondaryContrast").MultiplyAlpha(0.7)},
            {"ColorSecondaryContrastDisabledDarkMode",  ReferencedColor.FromBase("ColorSecondaryContrast").MultiplyAlpha(0.38)},

            {"ColorTertiaryDarkMode", Color.FromHex("#00BCD4")},
            {"ColorTertiaryContrastDarkMode", Color.FromHex("#FFF")},
            {"ColorTertiaryContrastDisabledDarkMode", ReferencedColor.FromBase("ColorTertiaryContrast").MultiplyAlpha(0.38)},
            {"ColorAppBarDarkMode", Color.FromHex("#FF9800")},
            {"ColorActiveTabIosBarDarkMode", ReferencedColor.FromBase("ColorTertiary")},
            {"ColorSplashGradientStartDarkMode", ReferencedColor.FromBase("ColorPrimaryDark")},
            {"ColorSplashGradientEndDarkMode", ReferencedColor.FromBase("ColorPrimary")},
            {"ColorPromoGradientStartDarkMode", ReferencedColor.FromBase("ColorPrimaryDark")},
            {"ColorPromoGradientEndDarkMode", ReferencedColor.FromBase("ColorPrimary")},
            {"ColorPageGradientStartDarkMode", ReferencedColor.FromBase("ColorPrimaryDark")},
            {"ColorPageGradientEndDarkMode", ReferencedColor.FromBase("ColorPrimary")},
            {"ColorSubheaderHighlightedDarkMode", ReferencedColor.FromBase("ColorPrimary")},
            {"ColorSwitchDarkMode", ReferencedColor.FromBase("ColorSecondary")},
            {"ColorOnBoardingCellButtonBackgroundDarkMode", ReferencedColor.FromBase("ColorTertiary")},
            {"ColorOnBoardingCellButtonForegroundDarkMode", Color.FromHex("#fff")},

            {"IsLightTheme",  false}
        };
        /// <summary>
        /// Mixes contrast colours by role. The purple primary takes white contrast with a 0.7 Light
        /// shade, while the cyan secondary and tertiary take black contrast with a 0.56 Light
        /// shade; all Disabled shades use 0.38. ColorOnBoardingCellButtonForeground is the literal
        /// #fff, while its background names ColorTertiary, whose contrast key holds #000. The
        /// button foreground therefore does not come from ColorTertiaryContrast, and editing one
        /// leaves the other unchanged. The cyan hex values match OrangeCyan's secondary, but they
        /// are separate literals, so editing one palette never alters the other. ColorAppBar
        /// repeats #9C27B0 rather than referencing ColorPrimary.
        /// </summary>
        public static ColorsDictionary PurpleCyan => new ColorsDictionary()
        {
            {"ColorPrimary",  Color.FromHex("#9C27B0")},
            {"ColorPrimaryLight", Color.FromHex("#BA68C8")},
            {"ColorPrimaryDark",  Color.FromHex("#6A1B9A")},
            {"ColorPrimaryContrast", Color.FromHex("#fff")},
            {"ColorPrimaryContrastLight", Color.FromHex("#fff").MultiplyAlpha(0.7)},
            {"ColorPrimaryContrastDisabled", Color.FromHex("#fff").MultiplyAlpha(0.38)},

            {"ColorSecondary", Color.FromHex("#00BCD4")},
            {"ColorSecondaryLight", Color.FromHex("#80DEEA")},
            {"ColorSecondaryDark", Color.FromHex("#00838F")},
            {"ColorSecondaryContrast",  Color.FromHex("#000")},
            {"ColorSecondaryContrastLight",  Color.FromHex("#000").MultiplyAlpha(0.56)},
            {"ColorSecondaryContrastDisabled",  Color.FromHex("#000").MultiplyAlpha(0.38)},

            {"ColorTertiary", Color.FromHex("#00BCD4")},
            {"ColorTertiaryContrast", Color.FromHex("#000")},
            {"ColorTertiaryContrastDisabled", ReferencedColor.FromBase("ColorTertiaryContrast").MultiplyAlpha(0.38)},
            {"ColorAppBar", Color.FromHex("#9C27B0")},
            {"ColorActiveTabIosBar", ReferencedColor.FromBase("ColorTertiary")},
            {"ColorSplashGradientStart", ReferencedColor.FromBase("ColorPrimaryDark")},
            {"ColorSplashGradientEnd", ReferencedColor.FromBase("ColorPrimary")},
            {"ColorPromoGradientStart", ReferencedColor.FromBase("ColorPrimaryDark")},
            {"ColorPromoGradientEnd", ReferencedColor.FromBase("ColorPrimary")},
            {"ColorPageGradientStart", ReferencedColor.FromBase("ColorPrimaryDark")},
            {"ColorPageGradientEnd", ReferencedColor.FromBase("ColorPrimary")},
            {"ColorSubheaderHighlighted", ReferencedColor.FromBase("ColorPrimary")},
            {"ColorSwitch", ReferencedColor.FromBase("ColorSecondary")},
            {"ColorOnBoardingCellButtonBackground", ReferencedColor.FromBase("ColorTertiary")},
            {"ColorOnBoardingCellButtonForeground", Color.FromHex("#fff")},

            {"ColorPrimaryDarkMode",  Color.FromHex("#9C27B0")},
            {"ColorPrimaryLightDarkMode", Color.FromHex("#BA68C8")},
            {"ColorPrimaryDarkDarkMode",  Color.FromHex("#6A1B9A")},
            {"ColorPrimaryContrastDarkMode", Color.FromHex("#fff")},
            {"ColorPrimaryContrastLightDarkMode", Color.FromHex("#fff").MultiplyAlpha(0.7)},
            {"ColorPrimaryContrastDisabledDarkMode", Color.FromHex("#fff").MultiplyAlpha(0.38)},

            {"ColorSecondaryDarkMode", Color.FromHex("#00BCD4")},
            {"ColorSecondaryLightDarkMode", Color.FromHex("#80DEEA")},
            {"ColorSecondaryDarkDarkMode", Color.FromHex("#00838F")},
            {"ColorSecondaryContrastDarkMode",  Color.FromHex("#000")},
            {"ColorSecondaryContrastLightDarkMode",  Color.FromHex("#000").MultiplyAlpha(0.56)},
            {"ColorSecondaryContrastDisabledDarkMode",  Color.FromHex("#000").MultiplyAlpha(0.38)},

            {"ColorTertiaryDarkMode", Color.FromHex("#00BCD4")},
            {"ColorTertiaryContrastDarkMode", Color.FromHex("#000")},
            {"ColorTertiaryContrastDisabledDarkMode", ReferencedColor.FromBase("ColorTertiaryContrast").MultiplyAlpha(0.38)},
            {"ColorAppBarDarkMode", Color.FromHex("#9C27B0")},
            {"ColorActiveTabIosBarDarkMode", ReferencedColor.FromBase("ColorTertiary")},
            {"ColorSplashGradientStartDarkMode", ReferencedColor.FromBase("ColorPrimaryDark")},
            {"ColorSplashGradientEndDarkMode", ReferencedColor.FromBase("ColorPrimary")},
            {"ColorPromoGradientStartDarkMode", ReferencedColor.FromBase("ColorPrimaryDark")},
            {"ColorPromoGradientEndDarkMode", ReferencedColor.FromBase("ColorPrimary")},
            {"ColorPageGradientStartDarkMode", ReferencedColor.FromBase("ColorPrimaryDark")},
            {"ColorPageGradientEndDarkMode", ReferencedColor.FromBase("ColorPrimary")},
            {"ColorSubheaderHighlightedDarkMode", ReferencedColor.FromBase("ColorPrimary")},
            {"ColorSwitchDarkMode", ReferencedColor.FromBase("ColorSecondary")},
            {"ColorOnBoardingCellButtonBackgroundDarkMode", ReferencedColor.FromBase("ColorTertiary")},
            {"ColorOnBoardingCellButtonForegroundDarkMode", Color.FromHex("#fff")},

            {"IsLightTheme",  false}
        };
    }
}
