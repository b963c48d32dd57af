/*
 * Defines two brand palettes, each a ColorsDictionary keyed by colour-role names. Every light-mode
 * key has a twin with a "DarkMode" suffix, and each palette ends with an IsLightTheme flag, so the
 * dictionary holds a bool as well as colours. A value is either a fixed Color.FromHex literal or a
 * ReferencedColor.FromBase entry that names another key, sometimes scaled with MultiplyAlpha. Both
 * properties are expression-bodied, so each read builds a new dictionary, and a caller that edits
 * its copy does not change what later reads return.
 */
using VellaTix.Sdk.XF.Helpers;
using Xamarin.Forms;

namespace VellaTix.Sdk.XF.Resources.Colors
{
    public static partial class BrandColors
    {
        /// <summary>
        /// Welvetix palette. Each DarkMode literal repeats its light-mode value, so the two modes
        /// currently look alike. The DarkMode references name the light-mode keys, for example
        /// ColorSplashGradientEndDarkMode points to "ColorPrimary". To keep the modes matching,
        /// edit a light literal and its DarkMode twin together. ColorBarText has no DarkMode twin.
        /// The disabled contrast is built in two ways: Primary uses the literal "#61FFFFFF", while
        /// Secondary and Tertiary reference their contrast key with MultiplyAlpha(0.38).
        /// </summary>
        public static ColorsDictionary Welvetix => new ColorsDictionary
        {
            ["ColorPrimary"] = Color.FromHex("#03A9F4"),
            ["ColorPrimaryLight"] = Color.FromHex("#4FC3F7"),
            ["ColorPrimaryDark"] = Color.FromHex("#0277BD"),
            ["ColorPrimaryContrast"] = Color.FromHex("#FFF"),
            ["ColorPrimaryContrastLight"] = Color.FromHex("#B3FFFFFF"),
            ["ColorPrimaryContrastDisabled"] = Color.FromHex("#61FFFFFF"),

            ["ColorSecondary"] = Color.FromHex("#F50057"),
            ["ColorSecondaryLight"] = Color.FromHex("#F8BBD0"),
            ["ColorSecondaryDark"] = Color.FromHex("#AD1457"),
            ["ColorSecondaryContrast"] = Color.FromHex("#FFF"),
            ["ColorSecondaryContrastLight"] = Color.FromHex("#B3FFFFFF"),
            ["ColorSecondaryContrastDisabled"] = ReferencedColor.FromBase("ColorSecondaryContrast").MultiplyAlpha(0.38),

            ["ColorTertiary"] = Color.FromHex("#3BA7FF"),
            ["ColorTertiaryContrast"] = Color.FromHex("#FFF"),
            ["ColorTertiaryContrastDisabled"] = ReferencedColor.FromBase("ColorTertiaryContrast").MultiplyAlpha(0.38),

            ["ColorAppBar"] = Color.FromHex("#03A9F4"),

            ["ColorBarText"] = Color.FromHex("#FFF"),
            ["ColorActiveTabIosBar"] = ReferencedColor.FromBase("ColorTertiary"),

            ["ColorSplashGradientStart"] = ReferencedColor.FromBase("ColorPrimaryDark"),
            ["ColorSplashGradientEnd"] = ReferencedColor.FromBase("ColorPrimary"),
            ["ColorPromoGradientStart"] = ReferencedColor.FromBase("ColorPrimaryDark"),
            ["ColorPromoGradientEnd"] = ReferencedColor.FromBase("ColorPrimary"),
            ["ColorPageGradientStart"] = ReferencedColor.FromBase("ColorPrimaryDark"),
            ["ColorPageGradientEnd"] = ReferencedColor.FromBase("ColorPrimary"),
            ["ColorSubheaderHighlighted"] = ReferencedColor.FromBase("ColorPrimary"),
            ["ColorSwitch"] = ReferencedColor.FromBase("ColorSecondary"),

            ["ColorOnBoardingCellButtonBackground"] = ReferencedColor.FromBase("ColorTertiary"),
            ["ColorOnBoardingCellButtonForeground"] = Color.FromHex("#FFF"),

            // DARK MODE OVERRIDES:
            ["ColorPrimaryDarkMode"] = Color.FromHex("#03A9F4"),
            ["ColorPrimaryLightDarkMode"] = Color.FromHex("#4FC3F7"),
            ["ColorPrimaryDarkDarkMode"] = Color.FromHex("#0277BD"),
            ["ColorPrimaryContrastDarkMode"] = Color.FromHex("#FFF"),
            ["ColorPrimaryContrastLightDarkMode"] = Color.FromHex("#B3FFFFFF"),
            ["ColorPrimaryContrastDisabledDarkMode"] = Color.FromHex("#61FFFFFF"),

            ["ColorSecondaryDarkMode"] = Color.FromHex("#F50057"),
            ["ColorSecondaryLightDarkMode"] = Color.FromHex("#F8BBD0"),
            ["ColorSecondaryDarkDarkMode"] = Color.FromHex("#AD1457"),
            ["ColorSecondaryContrastDarkMode"] = Color.FromHex("#FFF"),
            ["ColorSecondaryContrastLightDarkMode"] = Color.FromHex("#B3FFFFFF"),
            ["ColorSecondaryContrastDisabledDarkMode"] = ReferencedColor.FromBase("ColorSecondaryContrast").MultiplyAlpha(0.38),

            ["ColorTertiaryDarkMode"] = Color.FromHex("#3BA7FF"),
            ["ColorTertiaryContrastDarkMode"] = Color.FromHex("#FFF"),
            ["ColorTertiaryContrastDisabledDarkMode"] = ReferencedColor.FromBase("ColorTertiaryContrast").MultiplyAlpha(0.38),

            ["ColorAppBarDarkMode"] = Color.FromHex("#03A9F4"),

            ["ColorActiveTabIosBarDarkMode"] = ReferencedColor.FromBase("ColorTertiary"),
            ["ColorSplashGradientStartDarkMode"] = ReferencedColor.FromBase("ColorPrimaryDark"),
            ["ColorSplashGradientEndDarkMode"] = ReferencedColor.FromBase("ColorPrimary"),
            ["ColorPromoGradientStartDarkMode"] = ReferencedColor.FromBase("ColorPrimaryDark"),
            ["ColorPromoGradientEndDarkMode"] = ReferencedColor.FromBase("ColorPrimary"),
            ["ColorPageGradientStartDarkMode"] = ReferencedColor.FromBase("ColorPrimaryDark"),
            ["ColorPageGradientEndDarkMode"] = ReferencedColor.FromBase("ColorPrimary"),
            ["ColorSubheaderHighlightedDarkMode"] = ReferencedColor.FromBase("ColorPrimary"),
            ["ColorSwitchDarkMode"] = ReferencedColor.FromBase("ColorSecondary"),

            ["ColorOnBoardingCellButtonBackgroundDarkMode"] = ReferencedColor.FromBase("ColorTertiary"),
            ["ColorOnBoardingCellButtonForegroundDarkMode"] = Color.FromHex("#FFF"),

            ["IsLightTheme"] = false
        };

        /// <summary>
        /// ZALMERO theme. The Primary, Light and Dark shades are one colour, so each splash and
        /// page gradient built from ColorPrimaryDark to ColorPrimary renders as a flat fill. Here
        /// the contrast shades are derived in place: white with MultiplyAlpha(0.56) gives about 56%
        /// opacity, and MultiplyAlpha(0.38) gives about 38%, which matches the "#61FFFFFF" used by
        /// Welvetix. The promo gradient in light mode uses fixed colours, while its DarkMode entries
        /// reference the primary keys, so the two modes differ even though their primaries are
        /// equal. The active iOS tab follows ColorSecondary in light mode but ColorTertiary in dark
        /// mode. Secondary changes slightly in dark mode, from "#FE4254" to "#FF3B52", yet
        /// ColorSwitchDarkMode still references the light-mode "ColorSecondary" key.
        /// </summary>
        public static ColorsDictionary ZALMEROColors => new ColorsDictionary
        {
            ["ColorPrimary"] = Color.FromHex("#0E2437"),
            ["ColorPrimaryLight"] = Color.FromHex("#0E2437"),
            ["ColorPrimaryDark"] = Color.FromHex("#0E2437"),
            ["ColorPrimaryContrast"] = Color.FromHex("#FFF"),
            ["ColorPrimaryContrastLight"] = Color.FromHex("#FFF").MultiplyAlpha(0.56),
            ["ColorPrimaryContrastDisabled"] = Color.FromHex("#FFF").MultiplyAlpha(0.38),

            ["ColorSecondary"] = Color.FromHex("#FE4254"),
            ["ColorSecondaryLight"] = Color.FromHex("#FE4254"),
            ["ColorSecondaryDark"] = Color.FromHex("#FE4254"),
            ["ColorSecondaryContrast"] = Color.FromHex("#FFF"),
            ["ColorSecondaryContrastLight"] = Color.FromHex("#FFF").MultiplyAlpha(0.56),
            ["ColorSecondaryContrastDisabled"] = Color.FromHex("#FFF").MultiplyAlpha(0.38),

            ["ColorTertiary"] = Color.FromHex("#A4B8DD"),
            ["ColorTertiaryContrast"] = Color.FromHex("#FFF"),
            ["ColorTertiaryContrastDisabled"] = ReferencedColor.FromBase("ColorTertiaryContrast").MultiplyAlpha(0.38),

            ["ColorAppBar"] = Color.FromHex("#00111B"),

            ["ColorActiveTabIosBar"] = ReferencedColor.FromBase("ColorSecondary"),

            ["ColorSplashGradientStart"] = ReferencedColor.FromBase("ColorPrimaryDark"),
            ["ColorSplashGradientEnd"] = ReferencedColor.FromBase("ColorPrimary"),
            ["ColorPromoGradientStart"] = Color.FromHex("#0D1E2C"),
            ["ColorPromoGradientEnd"] = Color.FromHex("#0D1E2C"),
            ["ColorPageGradientStart"] = ReferencedColor.FromBase("ColorPrimaryDark"),
            ["ColorPageGradientEnd"] = ReferencedColor.FromBase("ColorPrimary"),
            ["ColorSubheaderHighlighted"] = ReferencedColor.FromBase("ColorPrimary"),
            ["ColorSwitch"] = ReferencedColor.FromBase("ColorSecondary"),

            ["ColorOnBoardingCellButtonBackground"] = ReferencedColor.FromBase("ColorTertiary"),
            ["ColorOnBoardingCellButtonForeground"] = Color.FromHex("#FFF"),

            // DARK MODE OVERRIDES:
            ["ColorPrimaryDarkMode"] = Color.FromHex("#0E2437"),
            ["ColorPrimaryLightDarkMode"] = Color.FromHex("#0E2437"),
            ["ColorPrimaryDarkDarkMode"] = Color.FromHex("#0E2437"),
            ["ColorPrimaryContrastDarkMode"] = Color.FromHex("#FFF"),
            ["ColorPrimaryContrastLightDarkMode"] = Color.FromHex("#FFF").MultiplyAlpha(0.56),
            ["ColorPrimaryContrastDisabledDarkMode"] = Color.FromHex("#FFF").MultiplyAlpha(0.38),

            ["ColorSecondaryDarkMode"] = Color.FromHex("#FF3B52"),
            ["ColorSecondaryLightDarkMode"] = Color.FromHex("#FF3B52"),
            ["ColorSecondaryDarkDarkMode"] = Color.FromHex("#FF3B52"),
            ["ColorSecondaryContrastDarkMode"] = Color.FromHex("#FFF"),
            ["ColorSecondaryContrastLightDarkMode"] = Color.FromHex("#FFF").MultiplyAlpha(0.56),
            ["ColorSecondaryContrastDisabledDarkMode"] = Color.FromHex("#FFF").MultiplyAlpha(0.38),

            ["ColorTertiaryDarkMode"] = Color.FromHex("#A4B8DD"),
            ["ColorTertiaryContrastDarkMode"] = Color.FromHex("#FFF"),
            ["ColorTertiaryContrastDisabledDarkMode"] = ReferencedColor.FromBase("ColorTertiaryContrast").MultiplyAlpha(0.38),

            ["ColorAppBarDarkMode"] = Color.FromHex("#00111B"),

            ["ColorActiveTabIosBarDarkMode"] = ReferencedColor.FromBase("ColorTertiary"),
            ["ColorSplashGradientStartDarkMode"] = ReferencedColor.FromBase("ColorPrimaryDark"),
            ["ColorSplashGradientEndDarkMode"] = ReferencedColor.FromBase("ColorPrimary"),
            ["ColorPromoGradientStartDarkMode"] = ReferencedColor.FromBase("ColorPrimaryDark"),
            ["ColorPromoGradientEndDarkMode"] = ReferencedColor.FromBase("ColorPrimary"),
            ["ColorPageGradientStartDarkMode"] = ReferencedColor.FromBase("ColorPrimaryDark"),
            ["ColorPageGradientEndDarkMode"] = ReferencedColor.FromBase("ColorPrimary"),
            ["ColorSubheaderHighlightedDarkMode"] = ReferencedColor.FromBase("ColorPrimary"),
            ["ColorSwitchDarkMode"] = ReferencedColor.FromBase("ColorSecondary"),

            ["ColorOnBoardingCellButtonBackgroundDarkMode"] = ReferencedColor.FromBase("ColorTertiary"),
            ["ColorOnBoardingCellButtonForegroundDarkMode"] = Color.FromHex("#FFF"),

            ["IsLightTheme"] = false
        };


    }
}
