/*
 * Builds four brand palettes as static getters on the partial BrandColors class. Each getter fills
 * a fresh ColorsDictionary: first the light-mode colour roles, then the same roles with a DarkMode
 * suffix, then an IsLightTheme flag set to false. A value is either a literal from Color.FromHex,
 * or a ReferencedColor that stores the name of another key instead of a colour. MultiplyAlpha can
 * scale a reference's alpha. Every palette repeats the same pattern, so a new brand can be added
 * by copying one getter, changing its literals and keeping every key name exactly as spelled.
 */
using VellaTix.Sdk.XF.Helpers;
using Xamarin.Forms;

namespace VellaTix.Sdk.XF.Resources.Colors
{
    public static partial class BrandColors
    {
        /// <summary>
        /// Each palette is a getter, so every read returns a new ColorsDictionary. Cache the result
        /// if it is read often. The light and dark blocks each define the same set of names, with
        /// dark-mode names carrying the DarkMode suffix, plus one IsLightTheme flag. A palette
        /// missing one of these names differs in shape from its siblings. The Contrast Light and
        /// Disabled shades scale a base colour's alpha by 0.7 and 0.38. On an opaque white base
        /// these are the same opacities as the literal #B3 and #61 used in Velrazo. The dark
        /// block's ReferencedColor entries all name light keys such as ColorPrimaryContrast and
        /// ColorPrimaryLight, never their DarkMode twins. Gradients here go from ColorPrimaryLight
        /// to ColorPrimary, the reverse direction from the other palettes that start on
        /// ColorPrimaryDark. ColorAppBar is a literal that matches none of the primary shades.
        /// </summary>
        public static ColorsDictionary DorleRex =>
            new ColorsDictionary
            {
                #region Light Mode

                ["ColorPrimary"] = Color.FromHex("#6D00B6"),
                ["ColorPrimaryLight"] = Color.FromHex("#fc63d6"),
                ["ColorPrimaryDark"] = Color.FromHex("#5A0098"),
                ["ColorPrimaryContrast"] = Color.FromHex("#FFF"),
                ["ColorPrimaryContrastLight"] = ReferencedColor.FromBase("ColorPrimaryContrast").MultiplyAlpha(0.7),
                ["ColorPrimaryContrastDisabled"] =
                    ReferencedColor.FromBase("ColorPrimaryContrast").MultiplyAlpha(0.38),

                ["ColorSecondary"] = Color.FromHex("#03d6df"),
                ["ColorSecondaryLight"] = Color.FromHex("#06ebc1"),
                ["ColorSecondaryDark"] = Color.FromHex("#00bfff"),
                ["ColorSecondaryContrast"] = Color.FromHex("#FFF"),
                ["ColorSecondaryContrastLight"] = ReferencedColor.FromBase("ColorSecondaryContrast").MultiplyAlpha(0.7),
                ["ColorSecondaryContrastDisabled"] =
                    ReferencedColor.FromBase("ColorSecondaryContrast").MultiplyAlpha(0.38),

                ["ColorTertiary"] = Color.FromHex("#03d6df"),
                ["ColorTertiaryContrast"] = Color.FromHex("#FFF"),
                ["ColorTertiaryContrastDisabled"] =
                    ReferencedColor.FromBase("ColorTertiaryContrast").MultiplyAlpha(0.38),

                // General cases
                ["ColorAppBar"] = Color.FromHex("#39276C"),
                ["ColorActiveTabIosBar"] = ReferencedColor.FromBase("ColorTertiary"),

                ["ColorSplashGradientStart"] = ReferencedColor.FromBase("ColorPrimaryLight"),
                ["ColorSplashGradientEnd"] = ReferencedColor.FromBase("ColorPrimary"),

                ["ColorPromoGradientStart"] = ReferencedColor.FromBase("ColorPrimaryLight"),
                ["ColorPromoGradientEnd"] = ReferencedColor.FromBase("ColorPrimary"),

                ["ColorPageGradientStart"] = ReferencedColor.FromBase("ColorPrimaryLight"),
                ["ColorPageGradientEnd"] = ReferencedColor.FromBase("ColorPrimary"),

                ["ColorSubheaderHighlighted"] = ReferencedColor.FromBase("ColorSecondary"),

                ["ColorSwitch"] = ReferencedColor.FromBase("ColorSecondary"),

                ["ColorOnBoardingCellButtonBackground"] = ReferencedColor.FromBase("ColorTertiary"),
                ["ColorOnBoardingCellButtonForeground"] = Color.FromHex("#fff"),

                #endregion

                #region Dark Mode

                ["ColorPrimaryDarkMode"] = Color.FromHex("#6D00B6"),
                ["ColorPrimaryLightDarkMode"] = Color.FromHex("#fc63d6"),
                ["ColorPrimaryDarkDarkMode"] = Color.FromHex("#5A0098"),
                ["ColorPrimaryContrastDarkMode"] = Color.FromHex("#FFF"),
                ["ColorPrimaryContrastLightDarkMode"] =
                    ReferencedColor.FromBase("ColorPrimaryContrast").MultiplyAlpha(0.7),
                ["ColorPrimaryContrastDisabledDarkMode"] =
                    ReferencedColor.FromBase("ColorPrimaryContrast").MultiplyAlpha(0.38),

                ["ColorSecondaryDarkMode"] = Color.FromHex("#03d6df"),
                ["ColorSecondaryLightDarkMode"] = Color.FromHex("#06ebc1"),
                ["ColorSecondaryDarkDarkMode"] = Color.FromHex("#00bfff"),
                ["ColorSecondaryContrastDarkMode"] = Color.FromHex("#FFF"),
                ["ColorSecondaryContrastLightDarkMode"] =
                    ReferencedColor.FromBase("ColorSecondaryContrast").MultiplyAlpha(0.7),
                ["ColorSecondaryContrastDisabledDarkMode"] =
                    ReferencedColor.FromBase("ColorSecondaryContrast").MultiplyAlpha(0.38),

                ["ColorTertiaryDarkMode"] = Color.FromHex("#03d6df"),
                ["ColorTertiaryContrastDarkMode"] = Color.FromHex("#FFF"),
                ["ColorTertiaryContrastDisabledDarkMode"] =
                    ReferencedColor.FromBase("ColorTertiaryContrast").MultiplyAlpha(0.38),

                // General cases
                ["ColorAppBarDarkMode"] = Color.FromHex("#39276C"),
                ["ColorActiveTabIosBarDarkMode"] = ReferencedColor.FromBase("ColorTertiary"),

                ["ColorSplashGradientStartDarkMode"] = ReferencedColor.FromBase("ColorPrimaryLight"),
                ["ColorSplashGradientEndDarkMode"] = ReferencedColor.FromBase("ColorPrimary"),

                ["ColorPromoGradientStartDarkMode"] = ReferencedColor.FromBase("ColorPrimaryLight"),
                ["ColorPromoGradientEndDarkMode"] = ReferencedColor.FromBase("ColorPrimary"),

                ["ColorPageGradientStartDarkMode"] = ReferencedColor.FromBase("ColorPrimaryLight"),
                ["ColorPageGradientEndDarkMode"] = ReferencedColor.FromBase("ColorPrimary"),

                ["ColorSubheaderHighlightedDarkMode"] = ReferencedColor.FromBase("ColorSecondary"),

                ["ColorSwitchDarkMode"] = ReferencedColor.FromBase("ColorSecondary"),

                ["ColorOnBoardingCellButtonBackgroundDarkMode"] = ReferencedColor.FromBase("ColorTertiary"),
                ["ColorOnBoardingCellButtonForegroundDarkMode"] = Color.FromHex("#fff"),

                // Only include this in case the brand is dark (as in havingn a black tuned color scheme)
                ["IsLightTheme"] = false

                #endregion
            };

        /// <summary>
        /// All three primary shades here use the same literal. So each gradient that runs from
        /// ColorPrimaryDark to ColorPrimary draws one flat colour, and ColorAppBar matches them as
        /// a separate literal. A new primary therefore has to be typed into each of these literals.
        /// ColorSecondaryLight and ColorSecondaryDark are their own literals rather than references
        /// to ColorSecondary, so changing the secondary colour leaves them as they are.
        /// ColorSubheaderHighlighted follows ColorPrimary, unlike DorleRex, where it follows
        /// ColorSecondary. Each dark-block literal repeats its light twin, so an edit to one block
        /// does not carry over to the other.
        /// </summary>
        public static ColorsDictionary PurpleYellow =>
            new ColorsDictionary
            {
                #region Light Mode

                ["ColorPrimary"] = Color.FromHex("#C33282"),
                ["ColorPrimaryLight"] = Color.FromHex("#C33282"),
                ["ColorPrimaryDark"] = Color.FromHex("#C33282"),
                ["ColorPrimaryContrast"] = Color.FromHex("#FFF"),
                ["ColorPrimaryContrastLight"] = ReferencedColor.FromBase("ColorPrimaryContrast").MultiplyAlpha(0.7),
                ["ColorPrimaryContrastDisabled"] =
                    ReferencedColor.FromBase("ColorPrimaryContrast").MultiplyAlpha(0.38),

                ["ColorSecondary"] = Color.FromHex("#F6C100"),
                ["ColorSecondaryLight"] = Color.FromHex("#80DEEA"),
                ["ColorSecondaryDark"] = Color.FromHex("#00838F"),
                ["ColorSecondaryContrast"] = Color.FromHex("#FFF"),
                ["ColorSecondaryContrastLight"] = ReferencedColor.FromBase("ColorSecondaryContrast").MultiplyAlpha(0.7),
                ["ColorSecondaryContrastDisabled"] =
                    ReferencedColor.FromBase("ColorSecondaryContrast").MultiplyAlpha(0.38),

                ["ColorTertiary"] = Color.FromHex("#00BCD4"),
                ["ColorTertiaryContrast"] = Color.FromHex("#FFF"),
                ["ColorTertiaryContrastDisabled"] =
                    ReferencedColor.FromBase("ColorTertiaryContrast").MultiplyAlpha(0.38),

                // General cases
                ["ColorAppBar"] = Color.FromHex("#C33282"),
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

                #endregion

                #region Dark Mode

                ["ColorPrimaryDarkMode"] = Color.FromHex("#C33282"),
                ["ColorPrimaryLightDarkMode"] = Color.FromHex("#C33282"),
                ["ColorPrimaryDarkDarkMode"] = Color.FromHex("#C33282"),
                ["ColorPrimaryContrastDarkMode"] = Color.FromHex("#FFF"),
                ["ColorPrimaryContrastLightDarkMode"] =
                    ReferencedColor.FromBase("ColorPrimaryContrast").MultiplyAlpha(0.7),
                ["ColorPrimaryContrastDisabledDarkMode"] =
                    ReferencedColor.FromBase("ColorPrimaryContrast").MultiplyAlpha(0.38),

                ["ColorSecondaryDarkMode"] = Color.FromHex("#F6C100"),
                ["ColorSecondaryLightDarkMode"] = Color.FromHex("#80DEEA"),
                ["ColorSecondaryDarkDarkMode"] = Color.FromHex("#00838F"),
                ["ColorSecondaryContrastDarkMode"] = Color.FromHex("#FFF"),
                ["ColorSecondaryContrastLightDarkMode"] =
                    ReferencedColor.FromBase("ColorSecondaryContrast").MultiplyAlpha(0.7),
                ["ColorSecondaryContrastDisabledDarkMode"] =
                    ReferencedColor.FromBase("ColorSecondaryContrast").MultiplyAlpha(0.38),

                ["ColorTertiaryDarkMode"] = Color.FromHex("#00BCD4"),
                ["ColorTertiaryContrastDarkMode"] = Color.FromHex("#FFF"),
                ["ColorTertiaryContrastDisabledDarkMode"] =
                    ReferencedColor.FromBase("ColorTertiaryContrast").MultiplyAlpha(0.38),

                // General cases
                ["ColorAppBarDarkMode"] = Color.FromHex("#C33282"),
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

                // Only include this in case the brand is dark (as in havingn a black tuned color scheme)
                ["IsLightTheme"] = false

                #endregion
            };

        /// <summary>
        /// Every gradient pair here starts and ends on ColorPrimary, so splash, promo and page
        /// backgrounds draw as a solid fill. To get a visible blend, point one end at another key
        /// such as ColorPrimaryLight. ColorSecondary, ColorSecondaryLight and ColorTertiary share
        /// one literal, while ColorSecondaryDark is a darker literal of its own. ColorAppBar is a
        /// literal equal to ColorPrimary rather than a reference, so recolouring ColorPrimary does
        /// not move the app bar. The contrast shades still derive from the white
        /// ColorPrimaryContrast through MultiplyAlpha, giving 70% and 38% opacity white over this
        /// dark base.
        /// </summary>
        public static ColorsDictionary AlritoPlay =>
            new ColorsDictionary
            {
                #region Light Mode

                ["ColorPrimary"] = Color.FromHex("#141414"),
                ["ColorPrimaryLight"] = Color.FromHex("#242424"),
                ["ColorPrimaryDark"] = Color.FromHex("#101010"),
                ["ColorPrimaryContrast"] = Color.FromHex("#FFF"),
                ["ColorPrimaryContrastLight"] = ReferencedColor.FromBase("ColorPrimaryContrast").MultiplyAlpha(0.7),
                ["ColorPrimaryContrastDisabled"] =
                    ReferencedColor.FromBase("ColorPrimaryContrast").MultiplyAlpha(0.38),

                ["ColorSecondary"] = Color.FromHex("#ef3035"),
                ["ColorSecondaryLight"] = Color.FromHex("#ef3035"),
                ["ColorSecondaryDark"] = Color.FromHex("#AC1A1E"),
                ["ColorSecondaryContrast"] = Color.FromHex("#FFF"),
                ["ColorSecondaryContrastLight"] = ReferencedColor.FromBase("ColorSecondaryContrast").MultiplyAlpha(0.7),
                ["ColorSecondaryContrastDisabled"] =
                    ReferencedColor.FromBase("ColorSecondaryContrast").MultiplyAlpha(0.38),

                ["ColorTertiary"] = Color.FromHex("#ef3035"),
                ["ColorTertiaryContrast"] = Color.FromHex("#FFF"),
                ["ColorTertiaryContrastDisabled"] =
                    ReferencedColor.FromBase("ColorTertiaryContrast").MultiplyAlpha(0.38),

                // General cases
                ["ColorAppBar"] = Color.FromHex("#141414"),
                ["ColorActiveTabIosBar"] = ReferencedColor.FromBase("ColorTertiary"),

                ["ColorSplashGradientStart"] = ReferencedColor.FromBase("ColorPrimary"),
                ["ColorSplashGradientEnd"] = ReferencedColor.FromBase("ColorPrimary"),

                ["ColorPromoGradientStart"] = ReferencedColor.FromBase("ColorPrimary"),
                ["ColorPromoGradientEnd"] = ReferencedColor.FromBase("ColorPrimary"),

                ["ColorPageGradientStart"] = ReferencedColor.FromBase("ColorPrimary"),
                ["ColorPageGradientEnd"] = ReferencedColor.FromBase("ColorPrimary"),

                ["ColorSubheaderHighlighted"] = ReferencedColor.FromBase("ColorSecondary"),

                ["ColorSwitch"] = ReferencedColor.FromBase("ColorSecondary"),

                ["ColorOnBoardingCellButtonBackground"] = ReferencedColor.FromBase("ColorTertiary"),
                ["ColorOnBoardingCellButtonForeground"] = Color.FromHex("#fff"),

                #endregion

                #region Dark Mode

                ["ColorPrimaryDarkMode"] = Color.FromHex("#141414"),
                ["ColorPrimaryLightDarkMode"] = Color.FromHex("#242424"),
                ["ColorPrimaryDarkDarkMode"] = Color.FromHex("#101010"),
                ["ColorPrimaryContrastDarkMode"] = Color.FromHex("#FFF"),
                ["ColorPrimaryContrastLightDarkMode"] =
                    ReferencedColor.FromBase("ColorPrimaryContrast").MultiplyAlpha(0.7),
                ["ColorPrimaryContrastDisabledDarkMode"] =
                    ReferencedColor.FromBase("ColorPrimaryContrast").MultiplyAlpha(0.38),

                ["ColorSecondaryDarkMode"] = Color.FromHex("#ef3035"),
                ["ColorSecondaryLightDarkMode"] = Color.FromHex("#ef3035"),
                ["ColorSecondaryDarkDarkMode"] = Color.FromHex("#AC1A1E"),
                ["ColorSecondaryContrastDarkMode"] = Color.FromHex("#FFF"),
                ["ColorSecondaryContrastLightDarkMode"] =
                    ReferencedColor.FromBase("ColorSecondaryContrast").MultiplyAlpha(0.7),
                ["ColorSecondaryContrastDisabledDarkMode"] =
                    ReferencedColor.FromBase("ColorSecondaryContrast").MultiplyAlpha(0.38),

                ["ColorTertiaryDarkMode"] = Color.FromHex("#ef3035"),
                ["ColorTertiaryContrastDarkMode"] = Color.FromHex("#FFF"),
                ["ColorTertiaryContrastDisabledDarkMode"] =
                    ReferencedColor.FromBase("ColorTertiaryContrast").MultiplyAlpha(0.38),

                // General cases
                ["ColorAppBarDarkMode"] = Color.FromHex("#141414"),
                ["ColorActiveTabIosBarDarkMode"] = ReferencedColor.FromBase("ColorTertiary"),

                ["ColorSplashGradientStartDarkMode"] = ReferencedColor.FromBase("ColorPrimary"),
                ["ColorSplashGradientEndDarkMode"] = ReferencedColor.FromBase("ColorPrimary"),

                ["ColorPromoGradientStartDarkMode"] = ReferencedColor.FromBase("ColorPrimary"),
                ["ColorPromoGradientEndDarkMode"] = ReferencedColor.FromBase("ColorPrimary"),

                ["ColorPageGradientStartDarkMode"] = ReferencedColor.FromBase("ColorPrimary"),
                ["ColorPageGradientEndDarkMode"] = ReferencedColor.FromBase("ColorPrimary"),

                ["ColorSubheaderHighlightedDarkMode"] = ReferencedColor.FromBase("ColorSecondary"),

                ["ColorSwitchDarkMode"] = ReferencedColor.FromBase("ColorSecondary"),

                ["ColorOnBoardingCellButtonBackgroundDarkMode"] = ReferencedColor.FromBase("ColorTertiary"),
                ["ColorOnBoardingCellButtonForegroundDarkMode"] = Color.FromHex("#fff"),

                // Only include this in case the brand is dark (as in havingn a black tuned color scheme)
                ["IsLightTheme"] = false

                #endregion
            };

        /// <summary>
        /// Only this palette writes ColorPrimaryContrastLight, ColorPrimaryContrastDisabled and
        /// ColorSecondaryContrastLight as eight-digit hex literals, where the first two digits are
        /// alpha. The other contrast shades still use MultiplyAlpha. Because of this mix, changing
        /// ColorPrimaryContrast away from white leaves its two literal shades white, while
        /// ColorSecondaryContrastDisabled would follow its base. ColorBarText sits on the same line
        /// as ColorAppBar and appears in no other palette. The dark block has no
        /// ColorBarTextDarkMode entry. The gradients run from ColorPrimaryDark to ColorPrimary, and
        /// ColorSubheaderHighlighted follows ColorPrimary.
        /// </summary>
        public static ColorsDictionary Velrazo =>
            new ColorsDictionary
            {
                #region Light Mode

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
                ["ColorSecondaryContrastDisabled"] =
                    ReferencedColor.FromBase("ColorSecondaryContrast").MultiplyAlpha(0.38),

                ["ColorTertiary"] = Color.FromHex("#F50057"),
                ["ColorTertiaryContrast"] = Color.FromHex("#FFF"),
                ["ColorTertiaryContrastDisabled"] =
                    ReferencedColor.FromBase("ColorTertiaryContrast").MultiplyAlpha(0.38),

                // General cases
                ["ColorAppBar"] = Color.FromHex("#03A9F4"), ["ColorBarText"] = Color.FromHex("#FFF"),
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

                #endregion

                #region Dark Mode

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
                ["ColorSecondaryContrastDisabledDarkMode"] =
                    ReferencedColor.FromBase("ColorSecondaryContrast").MultiplyAlpha(0.38),

                ["ColorTertiaryDarkMode"] = Color.FromHex("#F50057"),
                ["ColorTertiaryContrastDarkMode"] = Color.FromHex("#FFF"),
                ["ColorTertiaryContrastDisabledDarkMode"] =
                    ReferencedColor.FromBase("ColorTertiaryContrast").MultiplyAlpha(0.38),

                // General cases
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

                // Only include this in case the brand is dark (as in havingn a black tuned color scheme)
                ["IsLightTheme"] = false

                #endregion
            };
    }
}
