/*
 * Builds four theme palettes, each returned by a static property as a ColorsDictionary keyed by
 * strings. The values are literal colors, ReferencedColor expressions that name another key in
 * place of a literal, and a boolean IsLightTheme flag. Every getter runs a collection initializer,
 * so each read constructs a new dictionary and callers never share an instance. Each palette lists
 * a base key set and then a parallel set whose names end in DarkMode, and all four set
 * IsLightTheme to false. Keys and FromBase arguments are plain strings, so the compiler does not
 * catch a misspelled name.
 */
using Xamarin.Forms;

using VellaTix.Sdk.XF.Helpers;
namespace VellaTix.Sdk.XF.Resources.Colors
{
    /// <summary>
    /// Contains colors for app themes.
    /// </summary>
    public static partial class BrandColors
    {
        /// <summary>
        /// Gets colors of the "ORS" theme.
        /// </summary>
        public static ColorsDictionary ORS
        {
            // No field holds the built dictionary, so every read of ORS parses each hex string
            // again and allocates a new ColorsDictionary. Callers that read the property several
            // times get equal but separate objects, and adding or replacing an entry in one result
            // is not seen through the others or through later reads.
            get
            {
                // The eight-digit hex strings put alpha first. #B3FFFFFF is white at 0xB3/255 ≈
                // 0.70 alpha and #61FFFFFF is white at 0x61/255 ≈ 0.38, the same alphas the other
                // palettes get from MultiplyAlpha(0.7) and MultiplyAlpha(0.38). #E6000000 is black
                // at 230/255 ≈ 0.90. This is the only palette whose DarkMode set departs from its
                // base set. ColorPrimaryDarkMode is #4A174F and ColorPrimaryContrastDarkMode is
                // #161219. The dark promo and page gradients name ColorPrimaryDarkMode, and the
                // dark subheader and switch name ColorPrimaryLightDarkMode, while the dark splash
                // gradient still names ColorPrimary.
                return new ColorsDictionary
                {
                    { "ColorPrimary", Color.FromHex("#772266") },
                    { "ColorPrimaryLight", Color.FromHex("#772266") },
                    { "ColorPrimaryDark", Color.FromHex("#331144") },
                    { "ColorPrimaryContrast", Color.FromHex("#FFF") },
                    { "ColorPrimaryContrastLight", Color.FromHex("#B3FFFFFF") },
                    { "ColorPrimaryContrastDisabled", Color.FromHex("#61FFFFFF") },

                    { "ColorSecondary", Color.FromHex("#55AABB") },
                    { "ColorSecondaryLight", Color.FromHex("#55AABB") },
                    { "ColorSecondaryDark", Color.FromHex("#217282") },
                    { "ColorSecondaryContrast", Color.FromHex("#FFF") },
                    { "ColorSecondaryContrastLight", Color.FromHex("#B3FFFFFF") },
                    { "ColorSecondaryContrastDisabled", Color.FromHex("#000").MultiplyAlpha(0.38)},

                    { "ColorTertiary", Color.FromHex("#eedd00") },
                    { "ColorTertiaryContrast", Color.FromHex("#E6000000") },
                    { "ColorTertiaryContrastDisabled", ReferencedColor.FromBase("ColorTertiaryContrast").MultiplyAlpha(0.38) },
                    { "ColorAppBar", Color.FromHex("#331144") },

                    { "ColorActiveTabIosBar", ReferencedColor.FromBase("ColorSecondary") },
                    { "ColorSplashGradientStart", ReferencedColor.FromBase("ColorPrimary") },
                    { "ColorSplashGradientEnd", ReferencedColor.FromBase("ColorPrimary") },
                    { "ColorPromoGradientStart", ReferencedColor.FromBase("ColorPrimary") },
                    { "ColorPromoGradientEnd", ReferencedColor.FromBase("ColorPrimary") },
                    { "ColorPageGradientStart", ReferencedColor.FromBase("ColorPrimary") },
                    { "ColorPageGradientEnd", ReferencedColor.FromBase("ColorPrimary") },
                    { "ColorSubheaderHighlighted", ReferencedColor.FromBase("ColorPrimary") },
                    { "ColorSwitch", ReferencedColor.FromBase("ColorSecondary") },
                    { "ColorOnBoardingCellButtonBackground", ReferencedColor.FromBase("ColorTertiary") },
                    { "ColorOnBoardingCellButtonForeground", Color.FromHex("#000000") },

                    { "ColorPrimaryDarkMode", Color.FromHex("#4A174F") },
                    { "ColorPrimaryLightDarkMode", Color.FromHex("#AC4D99") },
                    { "ColorPrimaryDarkDarkMode", Color.FromHex("#331144") },
                    { "ColorPrimaryContrastDarkMode", Color.FromHex("#161219") },
                    { "ColorPrimaryContrastLightDarkMode", Color.FromHex("#B3FFFFFF") },
                    { "ColorPrimaryContrastDisabledDarkMode", Color.FromHex("#61FFFFFF") },

                    { "ColorSecondaryDarkMode", Color.FromHex("#55AABB") },
                    { "ColorSecondaryLightDarkMode", Color.FromHex("#55AABB") },
                    { "ColorSecondaryDarkDarkMode", Color.FromHex("#217282") },
                    { "ColorSecondaryContrastDarkMode", Color.FromHex("#FFF") },
                    { "ColorSecondaryContrastLightDarkMode", Color.FromHex("#B3FFFFFF") },
                    { "ColorSecondaryContrastDisabledDarkMode", Color.FromHex("#000").MultiplyAlpha(0.38)},

                    { "ColorTertiaryDarkMode", Color.FromHex("#eedd00") },
                    { "ColorTertiaryContrastDarkMode", Color.FromHex("#E6000000") },
                    { "ColorTertiaryContrastDisabledDarkMode", ReferencedColor.FromBase("ColorTertiaryContrast").MultiplyAlpha(0.38) },
                    { "ColorAppBarDarkMode", Color.FromHex("#331144") },

                    { "ColorActiveTabIosBarDarkMode", ReferencedColor.FromBase("ColorSecondary") },
                    { "ColorSplashGradientStartDarkMode", ReferencedColor.FromBase("ColorPrimary") },
                    { "ColorSplashGradientEndDarkMode", ReferencedColor.FromBase("ColorPrimary") },
                    { "ColorPromoGradientStartDarkMode", ReferencedColor.FromBase("ColorPrimaryDarkMode") },
                    { "ColorPromoGradientEndDarkMode", ReferencedColor.FromBase("ColorPrimaryDarkMode") },
                    { "ColorPageGradientStartDarkMode", ReferencedColor.FromBase("ColorPrimaryDarkMode") },
                    { "ColorPageGradientEndDarkMode", ReferencedColor.FromBase("ColorPrimaryDarkMode") },
                    { "ColorSubheaderHighlightedDarkMode", ReferencedColor.FromBase("ColorPrimaryLightDarkMode") },
                    { "ColorSwitchDarkMode", ReferencedColor.FromBase("ColorPrimaryLightDarkMode") },
                    { "ColorOnBoardingCellButtonBackgroundDarkMode", ReferencedColor.FromBase("ColorTertiary") },
                    { "ColorOnBoardingCellButtonForegroundDarkMode", Color.FromHex("#000000") },

                    { "IsLightTheme", false },
                };
            }
        }

        /// <summary>
        /// Gets colors of the "Black on Orange" theme.
        /// </summary>
        public static ColorsDictionary BlackOrange
        {
            // Every DarkMode entry in this palette repeats the value or reference of its base
            // entry, so the Black on Orange look is the same whichever set a consumer reads.
            // Keeping that true means mirroring any change in the base set into the matching
            // DarkMode key by hand, since nothing in the initializer links the two sets.
            get
            {
                // MultiplyAlpha scales the alpha of an opaque color. Starting from #FFF at alpha
                // 1.0, MultiplyAlpha(0.7) gives white at 0.7 and MultiplyAlpha(0.38) gives white
                // at 0.38. Starting from #000, the factors 0.56 and 0.38 give black at those
                // alphas. Secondary and tertiary contrast are black against the orange.
                // ColorTertiaryContrastDisabled names ColorTertiaryContrast with the 0.38 factor
                // instead of repeating a hex value. The three gradient pairs start at the name
                // ColorPrimaryDark and end at ColorPrimary, which here means #000 to #212121.
                // ColorAppBar is the literal #212121, not a reference to ColorPrimary.
                return new ColorsDictionary
                {
                    { "ColorPrimary", Color.FromHex("#212121") },
                    { "ColorPrimaryLight", Color.FromHex("#424242") },
                    { "ColorPrimaryDark", Color.FromHex("#000") },
                    { "ColorPrimaryContrast", Color.FromHex("#FFF") },
                    { "ColorPrimaryContrastLight", Color.FromHex("#FFF").MultiplyAlpha(0.7) },
                    { "ColorPrimaryContrastDisabled", Color.FromHex("#FFF").MultiplyAlpha(0.38) },

                    { "ColorSecondary", Color.FromHex("#EF6C00") },
                    { "ColorSecondaryLight", Color.FromHex("#FFA726") },
                    { "ColorSecondaryDark", Color.FromHex("#E65100") },
                    { "ColorSecondaryContrast", Color.FromHex("#000") },
                    { "ColorSecondaryContrastLight", Color.FromHex("#000").MultiplyAlpha(0.56) },
                    { "ColorSecondaryContrastDisabled", Color.FromHex("#000").MultiplyAlpha(0.38) },

                    { "ColorTertiary", Color.FromHex("#EF6C00") },
                    { "ColorTertiaryContrast", Color.FromHex("#000") },
                    { "ColorTertiaryContrastDisabled", ReferencedColor.FromBase("ColorTertiaryContrast").MultiplyAlpha(0.38) },
                    { "ColorAppBar", Color.FromHex("#212121") },

                    { "ColorActiveTabIosBar", ReferencedColor.FromBase("ColorTertiary") },
                    { "ColorSplashGradientStart", ReferencedColor.FromBase("ColorPrimaryDark") },
                    { "ColorSplashGradientEnd", ReferencedColor.FromBase("ColorPrimary") },
                    { "ColorPromoGradientStart", ReferencedColor.FromBase("ColorPrimaryDark") },
                    { "ColorPromoGradientEnd", ReferencedColor.FromBase("ColorPrimary") },
                    { "ColorPageGradientStart", ReferencedColor.FromBase("ColorPrimaryDark") },
                    { "ColorPageGradientEnd", ReferencedColor.FromBase("ColorPrimary") },
                    { "ColorSubheaderHighlighted", ReferencedColor.FromBase("ColorPrimary") },
                    { "ColorSwitch", ReferencedColor.FromBase("ColorSecondary") },
                    { "ColorOnBoardingCellButtonBackground", ReferencedColor.FromBase("ColorTertiary") },
                    { "ColorOnBoardingCellButtonForeground", Color.FromHex("#000") },

                    { "ColorPrimaryDarkMode", Color.FromHex("#212121") },
                    { "ColorPrimaryLightDarkMode", Color.FromHex("#424242") },
                    { "ColorPrimaryDarkDarkMode", Color.FromHex("#000") },
                    { "ColorPrimaryContrastDarkMode", Color.FromHex("#FFF") },
                    { "ColorPrimaryContrastLightDarkMode", Color.FromHex("#FFF").MultiplyAlpha(0.7) },
                    { "ColorPrimaryContrastDisabledDarkMode", Color.FromHex("#FFF").MultiplyAlpha(0.38) },

                    { "ColorSecondaryDarkMode", Color.FromHex("#EF6C00") },
                    { "ColorSecondaryLightDarkMode", Color.FromHex("#FFA726") },
                    { "ColorSecondaryDarkDarkMode", Color.FromHex("#E65100") },
                    { "ColorSecondaryContrastDarkMode", Color.FromHex("#000") },
                    { "ColorSecondaryContrastLightDarkMode", Color.FromHex("#000").MultiplyAlpha(0.56) },
                    { "ColorSecondaryContrastDisabledDarkMode", Color.FromHex("#000").MultiplyAlpha(0.38) },

                    { "ColorTertiaryDarkMode", Color.FromHex("#EF6C00") },
                    { "ColorTertiaryContrastDarkMode", Color.FromHex("#000") },
                    { "ColorTertiaryContrastDisabledDarkMode", ReferencedColor.FromBase("ColorTertiaryContrast").MultiplyAlpha(0.38) },
                    { "ColorAppBarDarkMode", Color.FromHex("#212121") },

                    { "ColorActiveTabIosBarDarkMode", ReferencedColor.FromBase("ColorTertiary") },
                    { "ColorSplashGradientStartDarkMode", ReferencedColor.FromBase("ColorPrimaryDark") },
                    { "ColorSplashGradientEndDarkMode", ReferencedColor.FromBase("ColorPrimary") },
                    { "ColorPromoGradientStartDarkMode", ReferencedColor.FromBase("ColorPrimaryDark") },
                    { "ColorPromoGradientEndDarkMode", ReferencedColor.FromBase("ColorPrimary") },
                    { "ColorPageGradientStartDarkMode", ReferencedColor.FromBase("ColorPrimaryDark") },
                    { "ColorPageGradientEndDarkMode", ReferencedColor.FromBase("ColorPrimary") },
                    { "ColorSubheaderHighlightedDarkMode", ReferencedColor.FromBase("ColorPrimary") },
                    { "ColorSwitchDarkMode", ReferencedColor.FromBase("ColorSecondary") },
                    { "ColorOnBoardingCellButtonBackgroundDarkMode", ReferencedColor.FromBase("ColorTertiary") },
                    { "ColorOnBoardingCellButtonForegroundDarkMode", Color.FromHex("#000") },

                    { "IsLightTheme", false },
                };
            }
        }

        /// <summary>
        /// Gets colors of the "Black on Red" theme.
        /// </summary>
        public static ColorsDictionary BlackRed
        {
            // This palette alone adds a ColorBarText entry, and it has no ColorBarTextDarkMode
            // partner, so the dictionary built here holds the base key only. Apart from that key,
            // each DarkMode entry repeats its base value or reference, as in the orange palette.
            get
            {
                // The red secondary and tertiary colors are paired with white contrast text. Their
                // light and disabled contrast values scale #fff by 0.7 and 0.38, mirroring the
                // primary rows, and ColorOnBoardingCellButtonForeground is white, where ORS and
                // BlackOrange use black. Lowercase and uppercase hex digits parse to the same
                // color. The extra spaces inside some braces do not affect the entries. As in the
                // other palettes, ColorSecondary and ColorTertiary hold the same literal #FF1744
                // independently, so changing one leaves the other as it was.
                return new ColorsDictionary
                {
                    { "ColorPrimary", Color.FromHex("#212121") },
                    { "ColorPrimaryLight", Color.FromHex("#424242") },
                    {  "ColorPrimaryDark", Color.FromHex("#000") },
                    {  "ColorPrimaryContrast", Color.FromHex("#FFF") },
                    {  "ColorPrimaryContrastLight", Color.FromHex("#FFF").MultiplyAlpha(0.7) },
                    {  "ColorPrimaryContrastDisabled", Color.FromHex("#FFF").MultiplyAlpha(0.38) },

                    { "ColorSecondary", Color.FromHex("#FF1744") },
                    { "ColorSecondaryLight", Color.FromHex("#FF5252") },
                    { "ColorSecondaryDark", Color.FromHex("#D50000") },
                    { "ColorSecondaryContrast", Color.FromHex("#fff") },
                    { "ColorSecondaryContrastLight", Color.FromHex("#fff").MultiplyAlpha(0.7) },
                    { "ColorSecondaryContrastDisabled", Color.FromHex("#fff").MultiplyAlpha(0.38) },

                    { "ColorTertiary", Color.FromHex("#FF1744") },
                    { "ColorTertiaryContrast", Color.FromHex("#fff") },
                    { "ColorTertiaryContrastDisabled", ReferencedColor.FromBase("ColorTertiaryContrast").MultiplyAlpha(0.38) },
                    { "ColorBarText", Color.FromHex("#FFF") },
                    { "ColorAppBar", Color.FromHex("#212121") },

                    { "ColorActiveTabIosBar", ReferencedColor.FromBase("ColorTertiary") },
                    { "ColorSplashGradientStart", ReferencedColor.FromBase("ColorPrimaryDark") },
                    { "ColorSplashGradientEnd", ReferencedColor.FromBase("ColorPrimary") },
                    { "ColorPromoGradientStart", ReferencedColor.FromBase("ColorPrimaryDark") },
                    { "ColorPromoGradientEnd", ReferencedColor.FromBase("ColorPrimary") },
                    { "ColorPageGradientStart", ReferencedColor.FromBase("ColorPrimaryDark") },
                    { "ColorPageGradientEnd", ReferencedColor.FromBase("ColorPrimary") },
                    { "ColorSubheaderHighlighted", ReferencedColor.FromBase("ColorPrimary") },
                    { "ColorSwitch", ReferencedColor.FromBase("ColorSecondary") },
                    { "ColorOnBoardingCellButtonBackground", ReferencedColor.FromBase("ColorTertiary") },
                    { "ColorOnBoardingCellButtonForeground",  Color.FromHex("#FFF") },

                    { "ColorPrimaryDarkMode", Color.FromHex("#212121") },
                    { "ColorPrimaryLightDarkMode", Color.FromHex("#424242") },
                    { "ColorPrimaryDarkDarkMode", Color.FromHex("#000") },
                    { "ColorPrimaryContrastDarkMode", Color.FromHex("#FFF") },
                    { "ColorPrimaryContrastLightDarkMode", Color.FromHex("#FFF").MultiplyAlpha(0.7) },
                    { "ColorPrimaryContrastDisabledDarkMode", Color.FromHex("#FFF").MultiplyAlpha(0.38) },

                    { "ColorSecondaryDarkMode", Color.FromHex("#FF1744") },
                    { "ColorSecondaryLightDarkMode", Color.FromHex("#FF5252") },
                    { "ColorSecondaryDarkDarkMode", Color.FromHex("#D50000") },
                    { "ColorSecondaryContrastDarkMode", Color.FromHex("#fff") },
                    { "ColorSecondaryContrastLightDarkMode", Color.FromHex("#fff").MultiplyAlpha(0.7) },
                    { "ColorSecondaryContrastDisabledDarkMode", Color.FromHex("#fff").MultiplyAlpha(0.38) },

                    { "ColorTertiaryDarkMode", Color.FromHex("#FF1744") },
                    { "ColorTertiaryContrastDarkMode", Color.FromHex("#fff") },
                    { "ColorTertiaryContrastDisabledDarkMode", ReferencedColor.FromBase("ColorTertiaryContrast").MultiplyAlpha(0.38) },
                    { "ColorAppBarDarkMode", Color.FromHex("#212121") },

                    { "ColorActiveTabIosBarDarkMode", ReferencedColor.FromBase("ColorTertiary") },
                    { "ColorSplashGradientStartDarkMode", ReferencedColor.FromBase("ColorPrimaryDark") },
                    { "ColorSplashGradientEndDarkMode", ReferencedColor.FromBase("ColorPrimary") },
                    { "ColorPromoGradientStartDarkMode", ReferencedColor.FromBase("ColorPrimaryDark") },
                    { "ColorPromoGradientEndDarkMode", ReferencedColor.FromBase("ColorPrimary") },
                    { "ColorPageGradientStartDarkMode", ReferencedColor.FromBase("ColorPrimaryDark") },
                    { "ColorPageGradientEndDarkMode", ReferencedColor.FromBase("ColorPrimary") },
                    { "ColorSubheaderHighlightedDarkMode", ReferencedColor.FromBase("ColorPrimary") },
                    { "ColorSwitchDarkMode", ReferencedColor.FromBase("ColorSecondary") },
                    { "ColorOnBoardingCellButtonBackgroundDarkMode", ReferencedColor.FromBase("ColorTertiary") },
                    { "ColorOnBoardingCellButtonForegroundDarkMode", Color.FromHex("#FFF") },

                    { "IsLightTheme", false },
                };
            }
        }

        /// <summary>
        /// Gets colors of the "Blue Gray on Light Green" theme.
        /// </summary>
        public static ColorsDictionary BlueGrayLightGreen
        {
            // Unlike the other three palettes, this one defines no
            // ColorOnBoardingCellButtonBackground or ColorOnBoardingCellButtonForeground entries
            // and none of their DarkMode forms, so the dictionary it returns lacks those keys.
            // Every DarkMode entry it does define repeats its base value or reference.
            get
            {
                // ColorPrimary is #607D8B, and ColorAppBar and ColorAppBarDarkMode repeat that
                // literal rather than naming ColorPrimary. Editing the primary hex therefore
                // leaves the app bar color unchanged unless those two entries are edited too. The
                // same holds for secondary and tertiary, which both hold #8BC34A as separate
                // literals. Contrast colors on the green are black, scaled to 0.56 and 0.38 alpha
                // for the light and disabled variants. The blue-gray primary takes white contrast
                // at 0.7 and 0.38. The gradients run from the name ColorPrimaryDark to
                // ColorPrimary, which here means #37474F to #607D8B.
                return new ColorsDictionary
                {
                    { "ColorPrimary", Color.FromHex("#607D8B") },
                    { "ColorPrimaryLight", Color.FromHex("#90A4AE") },
                    { "ColorPrimaryDark", Color.FromHex("#37474F") },
                    { "ColorPrimaryContrast", Color.FromHex("#FFF") },
                    { "ColorPrimaryContrastLight", Color.FromHex("#FFF").MultiplyAlpha(0.7) },
                    { "ColorPrimaryContrastDisabled", Color.FromHex("#FFF").MultiplyAlpha(0.38) },

                    { "ColorSecondary", Color.FromHex("#8BC34A") },
                    { "ColorSecondaryLight", Color.FromHex("#C5E1A5") },
                    { "ColorSecondaryDark", Color.FromHex("#558B2F") },
                    { "ColorSecondaryContrast", Color.FromHex("#000") },
                    { "ColorSecondaryContrastLight", Color.FromHex("#000").MultiplyAlpha(0.56) },
                    { "ColorSecondaryContrastDisabled", Color.FromHex("#000").MultiplyAlpha(0.38) },

                    { "ColorTertiary", Color.FromHex("#8BC34A") },
                    { "ColorTertiaryContrast", Color.FromHex("#000") },
                    { "ColorTertiaryContrastDisabled", ReferencedColor.FromBase("ColorTertiaryContrast").MultiplyAlpha(0.38) },
                    { "ColorAppBar", Color.FromHex("#607D8B") },

                    { "ColorActiveTabIosBar", ReferencedColor.FromBase("ColorTertiary") },
                    { "ColorSplashGradientStart", ReferencedColor.FromBase("ColorPrimaryDark") },
                    { "ColorSplashGradientEnd", ReferencedColor.FromBase("ColorPrimary") },
                    { "ColorPromoGradientStart", ReferencedColor.FromBase("ColorPrimaryDark") },
                    { "ColorPromoGradientEnd", ReferencedColor.FromBase("ColorPrimary") },
                    { "ColorPageGradientStart", ReferencedColor.FromBase("ColorPrimaryDark") },
                    { "ColorPageGradientEnd", ReferencedColor.FromBase("ColorPrimary") },
                    { "ColorSubheaderHighlighted", ReferencedColor.FromBase("ColorPrimary") },
                    { "ColorSwitch", ReferencedColor.FromBase("ColorSecondary") },

                    { "ColorPrimaryDarkMode", Color.FromHex("#607D8B") },
                    { "ColorPrimaryLightDarkMode", Color.FromHex("#90A4AE") },
                    { "ColorPrimaryDarkDarkMode", Color.FromHex("#37474F") },
                    { "ColorPrimaryContrastDarkMode", Color.FromHex("#FFF") },
                    { "ColorPrimaryContrastLightDarkMode", Color.FromHex("#FFF").MultiplyAlpha(0.7) },
                    { "ColorPrimaryContrastDisabledDarkMode", Color.FromHex("#FFF").MultiplyAlpha(0.38) },

                    { "ColorSecondaryDarkMode", Color.FromHex("#8BC34A") },
                    { "ColorSecondaryLightDarkMode", Color.FromHex("#C5E1A5") },
                    { "ColorSecondaryDarkDarkMode", Color.FromHex("#558B2F") },
                    { "ColorSecondaryContrastDarkMode", Color.FromHex("#000") },
                    { "ColorSecondaryContrastLightDarkMode", Color.FromHex("#000").MultiplyAlpha(0.56) },
                    { "ColorSecondaryContrastDisabledDarkMode", Color.FromHex("#000").MultiplyAlpha(0.38) },

                    { "ColorTertiaryDarkMode", Color.FromHex("#8BC34A") },
                    { "ColorTertiaryContrastDarkMode", Color.FromHex("#000") },
                    { "ColorTertiaryContrastDisabledDarkMode", ReferencedColor.FromBase("ColorTertiaryContrast").MultiplyAlpha(0.38) },
                    { "ColorAppBarDarkMode", Color.FromHex("#607D8B") },

                    { "ColorActiveTabIosBarDarkMode", ReferencedColor.FromBase("ColorTertiary") },
                    { "ColorSplashGradientStartDarkMode", ReferencedColor.FromBase("ColorPrimaryDark") },
                    { "ColorSplashGradientEndDarkMode", ReferencedColor.FromBase("ColorPrimary") },
                    { "ColorPromoGradientStartDarkMode", ReferencedColor.FromBase("ColorPrimaryDark") },
                    { "ColorPromoGradientEndDarkMode", ReferencedColor.FromBase("ColorPrimary") },
                    { "ColorPageGradientStartDarkMode", ReferencedColor.FromBase("ColorPrimaryDark") },
                    { "ColorPageGradientEndDarkMode", ReferencedColor.FromBase("ColorPrimary") },
                    { "ColorSubheaderHighlightedDarkMode", ReferencedColor.FromBase("ColorPrimary") },
                    { "ColorSwitchDarkMode", ReferencedColor.FromBase("ColorSecondary") },

                    { "IsLightTheme", false },
                };
            }
        }
    }
}
