/*
 * Four brand palettes are defined here as static properties, each returning a ColorsDictionary
 * that maps string keys to colors, with a second set of keys carrying a "DarkMode" suffix and a
 * final "IsLightTheme" flag. Every property is expression-bodied, so each read runs the whole
 * initializer again and hands back a new dictionary; a caller that edits one result does not
 * change what the next read returns. Values come from three sources: literal hex colors, hex
 * colors whose alpha is scaled with MultiplyAlpha, and ReferencedColor.FromBase calls that take
 * another key's name as a plain string. The same key layout is repeated across the four palettes.
 */
using VellaTix.Sdk.XF.Helpers;
using Xamarin.Forms;

namespace VellaTix.Sdk.XF.Resources.Colors
{
    public static partial class BrandColors
    {
        /// <summary>
        /// The primary and secondary groups here use the same hex values, and "ColorPrimaryLight"
        /// equals "ColorPrimary", so changing one of these literals alone splits colors that
        /// currently match. The contrast shades start from "#fff", which FromHex expands to opaque
        /// white (each short digit doubled, giving FFFFFF with alpha 1); MultiplyAlpha(0.7) then
        /// yields white at alpha 0.7 and MultiplyAlpha(0.38) white at alpha 0.38. Every "DarkMode"
        /// entry repeats its light counterpart's value, so a change meant for both modes has to be
        /// made twice. The key strings passed to FromBase are literals the compiler does not check
        /// against the keys above, so renaming a key means updating those strings by hand.
        /// </summary>
        public static ColorsDictionary RedRed => new ColorsDictionary
        {
            ["ColorPrimary"] = Color.FromHex("#D80C02"),
            ["ColorPrimaryLight"] = Color.FromHex("#D80C02"),
            ["ColorPrimaryDark"] = Color.FromHex("#910802"),
            ["ColorPrimaryContrast"] = Color.FromHex("#fff"),
            ["ColorPrimaryContrastLight"] = Color.FromHex("#fff").MultiplyAlpha(0.7),
            ["ColorPrimaryContrastDisabled"] = Color.FromHex("#fff").MultiplyAlpha(0.38),
            ["ColorSecondary"] = Color.FromHex("#D80C02"),
            ["ColorSecondaryLight"] = Color.FromHex("#D80C02"),
            ["ColorSecondaryDark"] = Color.FromHex("#910802"),
            ["ColorSecondaryContrast"] = Color.FromHex("#fff"),
            ["ColorSecondaryContrastLight"] = Color.FromHex("#fff").MultiplyAlpha(0.7),
            ["ColorSecondaryContrastDisabled"] = Color.FromHex("#fff").MultiplyAlpha(0.38),
            ["ColorTertiary"] = Color.FromHex("#670400"),
            ["ColorTertiaryContrast"] = Color.FromHex("#fff"),
            ["ColorTertiaryContrastDisabled"] = ReferencedColor.FromBase("ColorTertiaryContrast").MultiplyAlpha(0.38),
            ["ColorAppBar"] = Color.FromHex("#D80C02"),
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
            ["ColorOnBoardingCellButtonForeground"] = Color.FromHex("#fff"),
            
            // Dark Mode ############################################
            ["ColorPrimaryDarkMode"] = Color.FromHex("#D80C02"),
            ["ColorPrimaryLightDarkMode"] = Color.FromHex("#D80C02"),
            ["ColorPrimaryDarkDarkMode"] = Color.FromHex("#910802"),
            ["ColorPrimaryContrastDarkMode"] = Color.FromHex("#fff"),
            ["ColorPrimaryContrastLightDarkMode"] = Color.FromHex("#fff").MultiplyAlpha(0.7),
            ["ColorPrimaryContrastDisabledDarkMode"] = Color.FromHex("#fff").MultiplyAlpha(0.38),
            ["ColorSecondaryDarkMode"] = Color.FromHex("#D80C02"),
            ["ColorSecondaryLightDarkMode"] = Color.FromHex("#D80C02"),
            ["ColorSecondaryDarkDarkMode"] = Color.FromHex("#910802"),
            ["ColorSecondaryContrastDarkMode"] = Color.FromHex("#fff"),
            ["ColorSecondaryContrastLightDarkMode"] = Color.FromHex("#fff").MultiplyAlpha(0.7),
            ["ColorSecondaryContrastDisabledDarkMode"] = Color.FromHex("#fff").MultiplyAlpha(0.38),
            ["ColorTertiaryDarkMode"] = Color.FromHex("#670400"),
            ["ColorTertiaryContrastDarkMode"] = Color.FromHex("#fff"),
            ["ColorTertiaryContrastDisabledDarkMode"] = ReferencedColor.FromBase("ColorTertiaryContrast").MultiplyAlpha(0.38),
            ["ColorAppBarDarkMode"] = Color.FromHex("#D80C02"),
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
            ["ColorOnBoardingCellButtonForegroundDarkMode"] = Color.FromHex("#fff"),
            ["IsLightTheme"] = false
        };

        /// <summary>
        /// Unlike the first palette, the secondary contrast shades here are built from
        /// ReferencedColor.FromBase("ColorSecondaryContrast") with MultiplyAlpha rather than from a
        /// hex literal, while the primary contrast shades still scale "#fff" directly. Both routes
        /// use the same factors, 0.7 for the light shade and 0.38 for the disabled shade.
        /// "ColorTertiary" and "ColorSecondary" share one hex value, and "ColorAppBar" repeats the
        /// "ColorPrimary" literal instead of referencing it, so editing the primary color means
        /// changing both lines. The gradient, switch and onboarding entries all go through FromBase
        /// with base key names, in the dark section as well as the light one.
        /// </summary>
        public static ColorsDictionary TealPink => new ColorsDictionary
        {
            ["ColorPrimary"] = Color.FromHex("#009688"),
            ["ColorPrimaryLight"] = Color.FromHex("#08CBC4"),
            ["ColorPrimaryDark"] = Color.FromHex("#00695C"),
            ["ColorPrimaryContrast"] = Color.FromHex("#fff"),
            ["ColorPrimaryContrastLight"] = Color.FromHex("#fff").MultiplyAlpha(0.7),
            ["ColorPrimaryContrastDisabled"] = Color.FromHex("#fff").MultiplyAlpha(0.38),
            ["ColorSecondary"] = Color.FromHex("#F50057"),
            ["ColorSecondaryLight"] = Color.FromHex("#F8BBD0"),
            ["ColorSecondaryDark"] = Color.FromHex("#AD1457"),
            ["ColorSecondaryContrast"] = Color.FromHex("#fff"),
            ["ColorSecondaryContrastLight"] = ReferencedColor.FromBase("ColorSecondaryContrast").MultiplyAlpha(0.7),
            ["ColorSecondaryContrastDisabled"] = ReferencedColor.FromBase("ColorSecondaryContrast").MultiplyAlpha(0.38),
            ["ColorTertiary"] = Color.FromHex("#F50057"),
            ["ColorTertiaryContrast"] = Color.FromHex("#fff"),
            ["ColorTertiaryContrastDisabled"] = ReferencedColor.FromBase("ColorTertiaryContrast").MultiplyAlpha(0.38),
            ["ColorAppBar"] = Color.FromHex("#009688"),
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
            ["ColorOnBoardingCellButtonForeground"] = Color.FromHex("#fff"),
            
            // Dark Mode ############################################
            ["ColorPrimaryDarkMode"] = Color.FromHex("#009688"),
            ["ColorPrimaryLightDarkMode"] = Color.FromHex("#08CBC4"),
            ["ColorPrimaryDarkDarkMode"] = Color.FromHex("#00695C"),
            ["ColorPrimaryContrastDarkMode"] = Color.FromHex("#fff"),
            ["ColorPrimaryContrastLightDarkMode"] = Color.FromHex("#fff").MultiplyAlpha(0.7),
            ["ColorPrimaryContrastDisabledDarkMode"] = Color.FromHex("#fff").MultiplyAlpha(0.38),
            ["ColorSecondaryDarkMode"] = Color.FromHex("#F50057"),
            ["ColorSecondaryLightDarkMode"] = Color.FromHex("#F8BBD0"),
            ["ColorSecondaryDarkDarkMode"] = Color.FromHex("#AD1457"),
            ["ColorSecondaryContrastDarkMode"] = Color.FromHex("#fff"),
            ["ColorSecondaryContrastLightDarkMode"] = ReferencedColor.FromBase("ColorSecondaryContrast").MultiplyAlpha(0.7),
            ["ColorSecondaryContrastDisabledDarkMode"] = ReferencedColor.FromBase("ColorSecondaryContrast").MultiplyAlpha(0.38),
            ["ColorTertiaryDarkMode"] = Color.FromHex("#F50057"),
            ["ColorTertiaryContrastDarkMode"] = Color.FromHex("#fff"),
            ["ColorTertiaryContrastDisabledDarkMode"] = ReferencedColor.FromBase("ColorTertiaryContrast").MultiplyAlpha(0.38),
            ["ColorAppBarDarkMode"] = Color.FromHex("#009688"),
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
            ["ColorOnBoardingCellButtonForegroundDarkMode"] = Color.FromHex("#fff"),
            ["IsLightTheme"] = false
        };

        /// <summary>
        /// The primary contrast color in this palette is "#000", which FromHex reads as opaque
        /// black, so its light shade is black at alpha 0.56 and its disabled shade black at alpha
        /// 0.38. The secondary and tertiary contrasts stay "#fff" with the 0.7 and 0.38 factors
        /// used elsewhere. As in the other palettes, "IsLightTheme" is set to false, a bool stored
        /// next to the color values, so the dictionary's value type has to accept both colors and
        /// bools. Each dark-mode key is the light key plus the "DarkMode" suffix and holds the same
        /// value.
        /// </summary>
        public static ColorsDictionary YellowBlue => new ColorsDictionary
        {
            ["ColorPrimary"] = Color.FromHex("#FFEA00"),
            ["ColorPrimaryLight"] = Color.FromHex("#FFFF00"),
            ["ColorPrimaryDark"] = Color.FromHex("#FFD600"),
            ["ColorPrimaryContrast"] = Color.FromHex("#000"),
            ["ColorPrimaryContrastLight"] = Color.FromHex("#000").MultiplyAlpha(0.56),
            ["ColorPrimaryContrastDisabled"] = Color.FromHex("#000").MultiplyAlpha(0.38),
            ["ColorSecondary"] = Color.FromHex("#2196F3"),
            ["ColorSecondaryLight"] = Color.FromHex("#90CAF9"),
            ["ColorSecondaryDark"] = Color.FromHex("#1565C0"),
            ["ColorSecondaryContrast"] = Color.FromHex("#fff"),
            ["ColorSecondaryContrastLight"] = Color.FromHex("#fff").MultiplyAlpha(0.7),
            ["ColorSecondaryContrastDisabled"] = Color.FromHex("#fff").MultiplyAlpha(0.38),
            ["ColorTertiary"] = Color.FromHex("#2196F3"),
            ["ColorTertiaryContrast"] = Color.FromHex("#fff"),
            ["ColorTertiaryContrastDisabled"] = ReferencedColor.FromBase("ColorTertiaryContrast").MultiplyAlpha(0.38),
            ["ColorAppBar"] = Color.FromHex("#FFEA00"),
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
            ["ColorOnBoardingCellButtonForeground"] = Color.FromHex("#fff"),
            
            // Dark Mode ############################################
            ["ColorPrimaryDarkMode"] = Color.FromHex("#FFEA00"),
            ["ColorPrimaryLightDarkMode"] = Color.FromHex("#FFFF00"),
            ["ColorPrimaryDarkDarkMode"] = Color.FromHex("#FFD600"),
            ["ColorPrimaryContrastDarkMode"] = Color.FromHex("#000"),
            ["ColorPrimaryContrastLightDarkMode"] = Color.FromHex("#000").MultiplyAlpha(0.56),
            ["ColorPrimaryContrastDisabledDarkMode"] = Color.FromHex("#000").MultiplyAlpha(0.38),
            ["ColorSecondaryDarkMode"] = Color.FromHex("#2196F3"),
            ["ColorSecondaryLightDarkMode"] = Color.FromHex("#90CAF9"),
            ["ColorSecondaryDarkDarkMode"] = Color.FromHex("#1565C0"),
            ["ColorSecondaryContrastDarkMode"] = Color.FromHex("#fff"),
            ["ColorSecondaryContrastLightDarkMode"] = Color.FromHex("#fff").MultiplyAlpha(0.7),
            ["ColorSecondaryContrastDisabledDarkMode"] = Color.FromHex("#fff").MultiplyAlpha(0.38),
            ["ColorTertiaryDarkMode"] = Color.FromHex("#2196F3"),
            ["ColorTertiaryContrastDarkMode"] = Color.FromHex("#fff"),
            ["ColorTertiaryContrastDisabledDarkMode"] = ReferencedColor.FromBase("ColorTertiaryContrast").MultiplyAlpha(0.38),
            ["ColorAppBarDarkMode"] = Color.FromHex("#FFEA00"),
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
            ["ColorOnBoardingCellButtonForegroundDarkMode"] = Color.FromHex("#fff"),
            ["IsLightTheme"] = false
        };

        /// <summary>
        /// This palette builds both the primary and secondary contrast shades from FromBase
        /// references scaled by 0.7 and 0.38, and it is the only one of the four that also sets
        /// "ColorBarText". Its hex literals use uppercase "#FFF" for most contrast colors but
        /// lowercase "#fff" for the onboarding button foreground; FromHex reads both forms the same
        /// way, as opaque white. "ColorAppBar" repeats the "ColorPrimary" literal rather than
        /// referencing it, and "ColorTertiary" repeats the "ColorSecondary" literal. As in the
        /// other palettes, every "DarkMode" value equals its light counterpart, so a mode-specific
        /// look has to be set by editing only the suffixed entries.
        /// </summary>
        public static ColorsDictionary YellowViolet => new ColorsDictionary
        {
            ["ColorPrimary"] = Color.FromHex("#F6C100"),
            ["ColorPrimaryLight"] = Color.FromHex("#FFE100"),
            ["ColorPrimaryDark"] = Color.FromHex("#E39905"),
            ["ColorPrimaryContrast"] = Color.FromHex("#FFF"),
            ["ColorPrimaryContrastLight"] = ReferencedColor.FromBase("ColorPrimaryContrast").MultiplyAlpha(0.7),
            ["ColorPrimaryContrastDisabled"] = ReferencedColor.FromBase("ColorPrimaryContrast").MultiplyAlpha(0.38),
            ["ColorSecondary"] = Color.FromHex("#681E6B"),
            ["ColorSecondaryLight"] = Color.FromHex("#A434A0"),
            ["ColorSecondaryDark"] = Color.FromHex("#3B104A"),
            ["ColorSecondaryContrast"] = Color.FromHex("#FFF"),
            ["ColorSecondaryContrastLight"] = ReferencedColor.FromBase("ColorSecondaryContrast").MultiplyAlpha(0.7),
            ["ColorSecondaryContrastDisabled"] = ReferencedColor.FromBase("ColorSecondaryContrast").MultiplyAlpha(0.38),
            ["ColorTertiary"] = Color.FromHex("#681E6B"),
            ["ColorTertiaryContrast"] = Color.FromHex("#FFF"),
            ["ColorTertiaryContrastDisabled"] = ReferencedColor.FromBase("ColorTertiaryContrast").MultiplyAlpha(0.38),
            ["ColorAppBar"] = Color.FromHex("#F6C100"),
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
            ["ColorOnBoardingCellButtonForeground"] = Color.FromHex("#fff"),
            
            // Dark Mode ############################################
            ["ColorPrimaryDarkMode"] = Color.FromHex("#F6C100"),
            ["ColorPrimaryLightDarkMode"] = Color.FromHex("#FFE100"),
            ["ColorPrimaryDarkDarkMode"] = Color.FromHex("#E39905"),
            ["ColorPrimaryContrastDarkMode"] = Color.FromHex("#FFF"),
            ["ColorPrimaryContrastLightDarkMode"] = ReferencedColor.FromBase("ColorPrimaryContrast").MultiplyAlpha(0.7),
            ["ColorPrimaryContrastDisabledDarkMode"] = ReferencedColor.FromBase("ColorPrimaryContrast").MultiplyAlpha(0.38),
            ["ColorSecondaryDarkMode"] = Color.FromHex("#681E6B"),
            ["ColorSecondaryLightDarkMode"] = Color.FromHex("#A434A0"),
            ["ColorSecondaryDarkDarkMode"] = Color.FromHex("#3B104A"),
            ["ColorSecondaryContrastDarkMode"] = Color.FromHex("#FFF"),
            ["ColorSecondaryContrastLightDarkMode"] = ReferencedColor.FromBase("ColorSecondaryContrast").MultiplyAlpha(0.7),
            ["ColorSecondaryContrastDisabledDarkMode"] = ReferencedColor.FromBase("ColorSecondaryContrast").MultiplyAlpha(0.38),
            ["ColorTertiaryDarkMode"] = Color.FromHex("#681E6B"),
            ["ColorTertiaryContrastDarkMode"] = Color.FromHex("#FFF"),
            ["ColorTertiaryContrastDisabledDarkMode"] = ReferencedColor.FromBase("ColorTertiaryContrast").MultiplyAlpha(0.38),
            ["ColorAppBarDarkMode"] = Color.FromHex("#F6C100"),
            ["ColorBarText"] = Color.FromHex("#FFF"),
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
            ["ColorOnBoardingCellButtonForegroundDarkMode"] = Color.FromHex("#fff"),
            ["IsLightTheme"] = false
        };
    }
}
