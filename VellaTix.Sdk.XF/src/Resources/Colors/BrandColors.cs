/*
 * Supplies the named colour themes as static properties that build a new ColorsDictionary on each
 * read, keyed by colour-role strings. Each entry is either a literal Color.FromHex value or a
 * ReferencedColor.FromBase that names another key, sometimes scaled by MultiplyAlpha. Every theme
 * has a GENERAL block, a DARK MODE block whose keys carry the DarkMode suffix, and an IsLightTheme
 * boolean. The key sets are not identical across themes: some keys appear in only one table, so a
 * key that exists in one theme may be absent from another. Color.FromHex takes three-, six- and
 * eight-digit forms, so "#000" and "#000000" give the same opaque black.
 */
using VellaTix.Sdk.XF.Helpers;
using Xamarin.Forms;

namespace VellaTix.Sdk.XF.Resources.Colors
{
    public static partial class BrandColors
    {
        /// <summary>
        /// VellaTix2020 returns a new dictionary each time it is read, so callers own their copy
        /// and any change made to it never affects later reads. Most derived entries name a base
        /// key through ReferencedColor.FromBase instead of copying a value, so the derived entry
        /// follows whatever that key holds. MultiplyAlpha scales opacity. With ColorPrimaryContrast
        /// at "#000", the 0.7 variant is black at alpha 0.7 and the 0.38 variant is black at alpha
        /// 0.38. Every DarkMode entry that derives from another colour names the general key, for
        /// example ColorPrimaryContrast, not ColorPrimaryContrastDarkMode. Editing only a DarkMode
        /// base therefore does not move the DarkMode tints built on it. ColorTertiary names
        /// ColorSecondary, and ColorActiveTabIosBar and the onboarding button background name
        /// ColorTertiary, so one edit to ColorSecondary recolours that whole chain. IsLightTheme is
        /// true for this theme.
        /// </summary>
        public static ColorsDictionary VellaTix2020 => new ColorsDictionary
        {
            #region GENERAL
            {"ColorPrimary", Color.FromHex("#fff")},
            {"ColorPrimaryLight", Color.FromHex("#fff")},
            {"ColorPrimaryDark", Color.FromHex("#eee")},
            {"ColorPrimaryContrast", Color.FromHex("#000")},
            {"ColorPrimaryContrastLight", ReferencedColor.FromBase("ColorPrimaryContrast").MultiplyAlpha(0.7)},
            {"ColorPrimaryContrastDisabled", ReferencedColor.FromBase("ColorPrimaryContrast").MultiplyAlpha(0.38)},

            {"ColorSecondary", Color.FromHex("#fe350f")},
            {"ColorSecondaryLight", Color.FromHex("#ff6842")},
            {"ColorSecondaryDark", Color.FromHex("#ce2200")},
            {"ColorSecondaryContrast", Color.FromHex("#FFF")},
            {"ColorSecondaryContrastLight", ReferencedColor.FromBase("ColorSecondaryContrast").MultiplyAlpha(0.7)},
            {"ColorSecondaryContrastDisabled", ReferencedColor.FromBase("ColorSecondaryContrast").MultiplyAlpha(0.38)},

            {"ColorTertiary", ReferencedColor.FromBase("ColorSecondary")},
            {"ColorTertiaryContrast", Color.FromHex("#FFF")},
            {"ColorTertiaryContrastDisabled", ReferencedColor.FromBase("ColorTertiaryContrast").MultiplyAlpha(0.38)},

            {"ColorAppBar", Color.FromHex("#fff")},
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
            {"ColorOnBoardingCellButtonForeground", Color.FromHex("#FFF")},
            #endregion GENERAL

            #region DARK MODE
            {"ColorPrimaryDarkMode", Color.FromHex("#fff")},
            {"ColorPrimaryLightDarkMode", Color.FromHex("#fff")},
            {"ColorPrimaryDarkDarkMode", Color.FromHex("#eee")},
            {"ColorPrimaryContrastDarkMode", Color.FromHex("#000")},
            {"ColorPrimaryContrastLightDarkMode", ReferencedColor.FromBase("ColorPrimaryContrast").MultiplyAlpha(0.7)},
            {"ColorPrimaryContrastDisabledDarkMode", ReferencedColor.FromBase("ColorPrimaryContrast").MultiplyAlpha(0.38)},

            {"ColorSecondaryDarkMode", Color.FromHex("#fe350f")},
            {"ColorSecondaryLightDarkMode", Color.FromHex("#ff6842")},
            {"ColorSecondaryDarkDarkMode", Color.FromHex("#ce2200")},
            {"ColorSecondaryContrastDarkMode", Color.FromHex("#FFF")},
            {"ColorSecondaryContrastLightDarkMode", ReferencedColor.FromBase("ColorSecondaryContrast").MultiplyAlpha(0.7)},
            {"ColorSecondaryContrastDisabledDarkMode", ReferencedColor.FromBase("ColorSecondaryContrast").MultiplyAlpha(0.38)},

            {"ColorTertiaryDarkMode", ReferencedColor.FromBase("ColorSecondary")},
            {"ColorTertiaryContrastDarkMode", Color.FromHex("#FFF")},
            {"ColorTertiaryContrastDisabledDarkMode", ReferencedColor.FromBase("ColorTertiaryContrast").MultiplyAlpha(0.38)},

            {"ColorAppBarDarkMode", Color.FromHex("#fff")},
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
            {"ColorOnBoardingCellButtonForegroundDarkMode", Color.FromHex("#FFF")},
            #endregion DARK MODE

            {"IsLightTheme", true}
        };

        /// <summary>
        /// EltaliaGo has a black primary with a white primary contrast, and IsLightTheme is false.
        /// The primary contrast tints scale ColorPrimaryContrast by 0.7 and 0.38.
        /// ColorSecondaryContrastLight and ColorSecondaryContrastDisabled name
        /// ColorSecondaryContrast with no alpha factor, so both take the base "#000000" as it
        /// stands. Unlike VellaTix2020, ColorTertiary is a literal "#00aeef" rather than a
        /// reference to ColorSecondary, so editing ColorSecondary leaves the tertiary colour and
        /// the ColorActiveTabIosBar entry that names it unchanged. ColorSubheaderHighlighted names
        /// ColorSecondary here, not ColorPrimary. This table has no general ColorSwitch key and no
        /// onboarding button keys, but it does define ColorSwitchDarkMode.
        /// </summary>
        public static ColorsDictionary EltaliaGo => new ColorsDictionary
        {
            #region GENERAL
            {"ColorPrimary", Color.FromHex("#000000")},
            {"ColorPrimaryLight", Color.FromHex("#000000")},
            {"ColorPrimaryDark", Color.FromHex("#000")},
            {"ColorPrimaryContrast", Color.FromHex("#fff")},
            {"ColorPrimaryContrastLight", ReferencedColor.FromBase("ColorPrimaryContrast").MultiplyAlpha(0.7)},
            {"ColorPrimaryContrastDisabled", ReferencedColor.FromBase("ColorPrimaryContrast").MultiplyAlpha(0.38)},

            {"ColorSecondary", Color.FromHex("#00aeef")},
            {"ColorSecondaryLight", Color.FromHex("#00baff")},
            {"ColorSecondaryDark", Color.FromHex("#008fdb")},
            {"ColorSecondaryContrast", Color.FromHex("#000000")},
            {"ColorSecondaryContrastLight", ReferencedColor.FromBase("ColorSecondaryContrast")},
            {"ColorSecondaryContrastDisabled", ReferencedColor.FromBase("ColorSecondaryContrast")},

            {"ColorTertiary", Color.FromHex("#00aeef")},
            {"ColorTertiaryContrast", Color.FromHex("#000000")},
            {"ColorTertiaryContrastDisabled", ReferencedColor.FromBase("ColorSecondaryContrast")},

            {"ColorAppBar", Color.FromHex("#000000")},
            {"ColorActiveTabIosBar", ReferencedColor.FromBase("ColorTertiary")},

            {"ColorSplashGradientStart", ReferencedColor.FromBase("ColorPrimaryDark")},
            {"ColorSplashGradientEnd", ReferencedColor.FromBase("ColorPrimary")},

            {"ColorPromoGradientStart", ReferencedColor.FromBase("ColorPrimaryDark")},
            {"ColorPromoGradientEnd", ReferencedColor.FromBase("ColorPrimary")},

            {"ColorPageGradientStart", ReferencedColor.FromBase("ColorPrimaryDark")},
            {"ColorPageGradientEnd", ReferencedColor.FromBase("ColorPrimary")},

            {"ColorSubheaderHighlighted", ReferencedColor.FromBase("ColorSecondary")},
            #endregion GENERAL

            #region DARK MODE
            {"ColorPrimaryDarkMode", Color.FromHex("#000000")},
            {"ColorPrimaryLightDarkMode", Color.FromHex("#000000")},
            {"ColorPrimaryDarkDarkMode", Color.FromHex("#000")},
            {"ColorPrimaryContrastDarkMode", Color.FromHex("#fff")},
            {"ColorPrimaryContrastLightDarkMode", ReferencedColor.FromBase("ColorPrimaryContrast").MultiplyAlpha(0.7)},
            {"ColorPrimaryContrastDisabledDarkMode", ReferencedColor.FromBase("ColorPrimaryContrast").MultiplyAlpha(0.38)},

            {"ColorSecondaryDarkMode", Color.FromHex("#00aeef")},
            {"ColorSecondaryLightDarkMode", Color.FromHex("#00baff")},
            {"ColorSecondaryDarkDarkMode", Color.FromHex("#008fdb")},
            {"ColorSecondaryContrastDarkMode", Color.FromHex("#000000")},
            {"ColorSecondaryContrastLightDarkMode", ReferencedColor.FromBase("ColorSecondaryContrast")},
            {"ColorSecondaryContrastDisabledDarkMode", ReferencedColor.FromBase("ColorSecondaryContrast")},

            {"ColorTertiaryDarkMode", Color.FromHex("#00aeef")},
            {"ColorTertiaryContrastDarkMode", Color.FromHex("#000000")},
            {"ColorTertiaryContrastDisabledDarkMode", ReferencedColor.FromBase("ColorSecondaryContrast")},

            {"ColorAppBarDarkMode", Color.FromHex("#000000")},
            {"ColorActiveTabIosBarDarkMode", ReferencedColor.FromBase("ColorTertiary")},

            {"ColorSplashGradientStartDarkMode", ReferencedColor.FromBase("ColorPrimaryDark")},
            {"ColorSplashGradientEndDarkMode", ReferencedColor.FromBase("ColorPrimary")},

            {"ColorPromoGradientStartDarkMode", ReferencedColor.FromBase("ColorPrimaryDark")},
            {"ColorPromoGradientEndDarkMode", ReferencedColor.FromBase("ColorPrimary")},

            {"ColorPageGradientStartDarkMode", ReferencedColor.FromBase("ColorPrimaryDark")},
            {"ColorPageGradientEndDarkMode", ReferencedColor.FromBase("ColorPrimary")},

            {"ColorSubheaderHighlightedDarkMode", ReferencedColor.FromBase("ColorSecondary")},
            {"ColorSwitchDarkMode", ReferencedColor.FromBase("ColorSecondary")},
            #endregion DARK MODE

            {"IsLightTheme", false}
        };

        /// <summary>
        /// LightBluePink writes most of its tints as literal eight-digit colours instead of
        /// references. In "#B3FFFFFF" the leading B3 is the alpha, 179/255, about 0.70. In
        /// "#61FFFFFF" it is 0x61, 97/255, about 0.38. That is white at the same two opacities the
        /// other themes reach with MultiplyAlpha. These literals stay fixed, so changing
        /// ColorPrimaryContrast or ColorSecondaryContrast does not move them.
        /// ColorSecondaryContrastDisabled and ColorTertiaryContrastDisabled are still references
        /// scaled by 0.38. ColorTertiary is a literal equal to ColorSecondary, not a reference to
        /// it. ColorBarText appears only in the GENERAL block. IsLightTheme is false.
        /// </summary>
        public static ColorsDictionary LightBluePink => new ColorsDictionary
        {
            #region GENERAL
            {"ColorPrimary", Color.FromHex("#03A9F4")},
            {"ColorPrimaryLight", Color.FromHex("#4FC3F7")},
            {"ColorPrimaryDark", Color.FromHex("#0277BD")},
            {"ColorPrimaryContrast", Color.FromHex("#FFF")},
            {"ColorPrimaryContrastLight", Color.FromHex("#B3FFFFFF")},
            {"ColorPrimaryContrastDisabled", Color.FromHex("#61FFFFFF")},

            {"ColorSecondary", Color.FromHex("#F50057")},
            {"ColorSecondaryLight", Color.FromHex("#F8BBD0")},
            {"ColorSecondaryDark", Color.FromHex("#AD1457")},
            {"ColorSecondaryContrast", Color.FromHex("#FFF")},
            {"ColorSecondaryContrastLight", Color.FromHex("#B3FFFFFF")},
            {"ColorSecondaryContrastDisabled", ReferencedColor.FromBase("ColorSecondaryContrast").MultiplyAlpha(0.38)},

            {"ColorTertiary", Color.FromHex("#F50057")},
            {"ColorTertiaryContrast", Color.FromHex("#FFF")},
            {"ColorTertiaryContrastDisabled", ReferencedColor.FromBase("ColorTertiaryContrast").MultiplyAlpha(0.38)},

            {"ColorAppBar", Color.FromHex("#03A9F4")},
            {"ColorBarText", Color.FromHex("#FFF")},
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
            {"ColorOnBoardingCellButtonForeground", Color.FromHex("#FFF")},
            #endregion GENERAL

            #region DARK MODE
            {"ColorPrimaryDarkMode", Color.FromHex("#03A9F4")},
            {"ColorPrimaryLightDarkMode", Color.FromHex("#4FC3F7")},
            {"ColorPrimaryDarkDarkMode", Color.FromHex("#0277BD")},
            {"ColorPrimaryContrastDarkMode", Color.FromHex("#FFF")},
            {"ColorPrimaryContrastLightDarkMode", Color.FromHex("#B3FFFFFF")},
            {"ColorPrimaryContrastDisabledDarkMode", Color.FromHex("#61FFFFFF")},

            {"ColorSecondaryDarkMode", Color.FromHex("#F50057")},
            {"ColorSecondaryLightDarkMode", Color.FromHex("#F8BBD0")},
            {"ColorSecondaryDarkDarkMode", Color.FromHex("#AD1457")},
            {"ColorSecondaryContrastDarkMode", Color.FromHex("#FFF")},
            {"ColorSecondaryContrastLightDarkMode", Color.FromHex("#B3FFFFFF")},
            {"ColorSecondaryContrastDisabledDarkMode", ReferencedColor.FromBase("ColorSecondaryContrast").MultiplyAlpha(0.38)},

            {"ColorTertiaryDarkMode", Color.FromHex("#F50057")},
            {"ColorTertiaryContrastDarkMode", Color.FromHex("#FFF")},
            {"ColorTertiaryContrastDisabledDarkMode", ReferencedColor.FromBase("ColorTertiaryContrast").MultiplyAlpha(0.38)},

            {"ColorAppBarDarkMode", Color.FromHex("#03A9F4")},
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
            {"ColorOnBoardingCellButtonForegroundDarkMode", Color.FromHex("#FFF")},
            #endregion DARK MODE

            {"IsLightTheme", false}
        };

        /// <summary>
        /// SelvevelPlay builds its GENERAL contrast tints with Color.FromHex(...).MultiplyAlpha.
        /// That is the Xamarin.Forms method, which returns a fixed Color with its alpha scaled.
        /// "#000" at 0.7 is black at alpha 0.7, and it does not follow later edits to
        /// ColorPrimaryContrast. The DarkMode tints use ReferencedColor references instead.
        /// ColorPrimaryDark equals ColorPrimary ("#fff"), so every start/end gradient pair here
        /// runs from white to white. ColorTertiary names ColorSecondary, as in VellaTix2020.
        /// ColorAssetHeaderBackground sits outside both regions and has no DarkMode counterpart.
        /// IsLightTheme is true.
        /// </summary>
        public static ColorsDictionary SelvevelPlay => new ColorsDictionary
        {
            #region GENERAL
            {"ColorPrimary", Color.FromHex("#fff")},
            {"ColorPrimaryLight", Color.FromHex("#fff")},
            {"ColorPrimaryDark", Color.FromHex("#fff")},
            {"ColorPrimaryContrast", Color.FromHex("#000")},
            {"ColorPrimaryContrastLight", Color.FromHex("#000").MultiplyAlpha(0.7)},
            {"ColorPrimaryContrastDisabled", Color.FromHex("#000").MultiplyAlpha(0.38)},

            {"ColorSecondary", Color.FromHex("#20AE80")},
            {"ColorSecondaryLight", Color.FromHex("#2FD39E")},
            {"ColorSecondaryDark", Color.FromHex("#007952")},
            {"ColorSecondaryContrast", Color.FromHex("#FFF")},
            {"ColorSecondaryContrastLight", Color.FromHex("#fff").MultiplyAlpha(0.7)},
            {"ColorSecondaryContrastDisabled", Color.FromHex("#fff").MultiplyAlpha(0.38)},

            {"ColorTertiary", ReferencedColor.FromBase("ColorSecondary")},
            {"ColorTertiaryContrast", Color.FromHex("#fff")},
            {"ColorTertiaryContrastDisabled",  ReferencedColor.FromBase("ColorTertiaryContrast").MultiplyAlpha(0.38)},

            {"ColorAppBar", Color.FromHex("#fff")},
            {"ColorActiveTabIosBar", ReferencedColor.FromBase("ColorTertiary")},

            {"ColorSplashGradientStart", ReferencedColor.FromBase("ColorPrimaryDark")},
            {"ColorSplashGradientEnd", ReferencedColor.FromBase("ColorPrimary")},

            {"ColorPromoGradientStart", ReferencedColor.FromBase("ColorPrimaryDark")},
            {"ColorPromoGradientEnd", ReferencedColor.FromBase("ColorPrimary")},

            {"ColorPageGradientStart", ReferencedColor.FromBase("ColorPrimaryDark")},
            {"ColorPageGradientEnd", ReferencedColor.FromBase("ColorPrimary")},

            {"ColorSubheaderHighlighted", ReferencedColor.FromBase("ColorSecondary")},
            {"ColorSwitch", ReferencedColor.FromBase("ColorSecondary")},

            {"ColorOnBoardingCellButtonBackground", ReferencedColor.FromBase("ColorTertiary")},
            {"ColorOnBoardingCellButtonForeground", Color.FromHex("#FFF")},
            #endregion GENERAL

            #region DARK MODE
            {"ColorPrimaryDarkMode", Color.FromHex("#fff")},
            {"ColorPrimaryLightDarkMode", Color.FromHex("#fff")},
            {"ColorPrimaryDarkDarkMode", Color.FromHex("#fff")},
            {"ColorPrimaryContrastDarkMode", Color.FromHex("#000")},
            {"ColorPrimaryContrastLightDarkMode", ReferencedColor.FromBase("ColorPrimaryContrast").MultiplyAlpha(0.7)},
            {"ColorPrimaryContrastDisabledDarkMode", ReferencedColor.FromBase("ColorPrimaryContrast").MultiplyAlpha(0.38)},

            {"ColorSecondaryDarkMode", Color.FromHex("#20AE80")},
            {"ColorSecondaryLightDarkMode", Color.FromHex("#2FD39E")},
            {"ColorSecondaryDarkDarkMode", Color.FromHex("#007952")},
            {"ColorSecondaryContrastDarkMode", Color.FromHex("#FFF")},
            {"ColorSecondaryContrastLightDarkMode", ReferencedColor.FromBase("ColorSecondaryContrast").MultiplyAlpha(0.7)},
            {"ColorSecondaryContrastDisabledDarkMode", ReferencedColor.FromBase("ColorSecondaryContrast").MultiplyAlpha(0.38)},

            {"ColorTertiaryDarkMode", ReferencedColor.FromBase("ColorSecondary")},
            {"ColorTertiaryContrastDarkMode", Color.FromHex("#FFF")},
            {"ColorTertiaryContrastDisabledDarkMode",  ReferencedColor.FromBase("ColorTertiaryContrast").MultiplyAlpha(0.38)},

            {"ColorAppBarDarkMode", Color.FromHex("#fff")},
            {"ColorActiveTabIosBarDarkMode", ReferencedColor.FromBase("ColorTertiary")},

            {"ColorSplashGradientStartDarkMode", ReferencedColor.FromBase("ColorPrimaryDark")},
            {"ColorSplashGradientEndDarkMode", ReferencedColor.FromBase("ColorPrimary")},

            {"ColorPromoGradientStartDarkMode", ReferencedColor.FromBase("ColorPrimaryDark")},
            {"ColorPromoGradientEndDarkMode", ReferencedColor.FromBase("ColorPrimary")},

            {"ColorPageGradientStartDarkMode", ReferencedColor.FromBase("ColorPrimaryDark")},
            {"ColorPageGradientEndDarkMode", ReferencedColor.FromBase("ColorPrimary")},

            {"ColorSubheaderHighlightedDarkMode", ReferencedColor.FromBase("ColorSecondary")},
            {"ColorSwitchDarkMode", ReferencedColor.FromBase("ColorSecondary")},

            {"ColorOnBoardingCellButtonBackgroundDarkMode", ReferencedColor.FromBase("ColorTertiary")},
            {"ColorOnBoardingCellButtonForegroundDarkMode", Color.FromHex("#FFF")},
            #endregion DARK MODE

            {"ColorAssetHeaderBackground", Color.FromHex("#EBF0F6")},
            {"IsLightTheme", true}
        };
    }
}
