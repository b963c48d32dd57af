/*
 * Supplies four ready-made colour themes as static properties, each returning a freshly built
 * ColorsDictionary that maps string keys to Xamarin.Forms colours plus one boolean flag. Every
 * table holds the same 55 keys: 27 light entries, the same 27 names with a DarkMode suffix, and
 * IsLightTheme, which is false in all four. An entry is either a literal colour parsed from hex,
 * sometimes with its alpha scaled by MultiplyAlpha, or a ReferencedColor.FromBase value that names
 * another key of the table instead of repeating its colour. Nothing is cached or shared between
 * the properties, so each read builds and returns a separate dictionary.
 */
using VellaTix.Sdk.XF.Helpers;
using Xamarin.Forms;
namespace VellaTix.Sdk.XF.Resources.Colors
{
    public static partial class BrandColors
    {
        /// <summary>
        /// Cyan primary with pink secondary and tertiary. The DarkMode half repeats every literal
        /// of the light half exactly, so a colour change has to be made in both halves to keep them
        /// equal. Contrast text is black on primary and white on secondary and tertiary. The Light
        /// and Disabled contrast variants are the same base colour with its alpha scaled. For
        /// example, white at full alpha times 0.38 gives white at 38 percent opacity, and times 0.7
        /// gives 70 percent.
        /// </summary>
        public static ColorsDictionary CyanPink
        {
            // Runs the whole initializer on every access, so two reads return two distinct
            // dictionaries. A caller that edits the result changes only its own copy, and each
            // read allocates a new table of 55 entries.
            get
            {
                // Each pair in the collection initializer is passed to the dictionary's Add with a
                // string key and a value, which is why the bool for IsLightTheme can sit beside
                // the colours. A misspelt key still compiles and simply adds a differently named
                // entry. Every FromBase argument names a key without the DarkMode suffix, in the
                // dark half as well as the light half. Renaming a light key therefore means
                // updating those arguments too, or they will name a key that no longer exists in
                // the table. Three-digit hex such as #000 or #fff is the short form that
                // Color.FromHex expands to #000000 and #FFFFFF. Case does not matter, so #fff and
                // #FFF are the same white.
                return new ColorsDictionary()
                {
                    // light
                    { "ColorPrimary", Color.FromHex("#00BCD4") },
                    { "ColorPrimaryLight", Color.FromHex("#B2EBF2") },
                    { "ColorPrimaryDark", Color.FromHex("#0097A7") },
                    { "ColorPrimaryContrast", Color.FromHex("#000") },
                    { "ColorPrimaryContrastLight", Color.FromHex("#000").MultiplyAlpha(0.56) },
                    { "ColorPrimaryContrastDisabled", Color.FromHex("#000").MultiplyAlpha(0.38) },
                    { "ColorSecondary", Color.FromHex("#F50057") },
                    { "ColorSecondaryLight", Color.FromHex("#F8BBD0") },
                    { "ColorSecondaryDark", Color.FromHex("#AD1457") },
                    { "ColorSecondaryContrast", Color.FromHex("#fff") },
                    { "ColorSecondaryContrastLight", Color.FromHex("#fff").MultiplyAlpha(0.7) },
                    { "ColorSecondaryContrastDisabled", Color.FromHex("#fff").MultiplyAlpha(0.38) },
                    { "ColorTertiary", Color.FromHex("#F50057") },
                    { "ColorTertiaryContrast", Color.FromHex("#fff") },
                    { "ColorTertiaryContrastDisabled", ReferencedColor.FromBase("ColorTertiaryContrast").MultiplyAlpha(0.38) },
                    { "ColorAppBar", Color.FromHex("#00BCD4") },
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
                    { "ColorOnBoardingCellButtonForeground", Color.FromHex("#FFF") },

                    // dark
                    { "ColorPrimaryDarkMode", Color.FromHex("#00BCD4") },
                    { "ColorPrimaryLightDarkMode", Color.FromHex("#B2EBF2") },
                    { "ColorPrimaryDarkDarkMode", Color.FromHex("#0097A7") },
                    { "ColorPrimaryContrastDarkMode", Color.FromHex("#000") },
                    { "ColorPrimaryContrastLightDarkMode", Color.FromHex("#000").MultiplyAlpha(0.56) },
                    { "ColorPrimaryContrastDisabledDarkMode", Color.FromHex("#000").MultiplyAlpha(0.38) },
                    { "ColorSecondaryDarkMode", Color.FromHex("#F50057") },
                    { "ColorSecondaryLightDarkMode", Color.FromHex("#F8BBD0") },
                    { "ColorSecondaryDarkDarkMode", Color.FromHex("#AD1457") },
                    { "ColorSecondaryContrastDarkMode", Color.FromHex("#fff") },
                    { "ColorSecondaryContrastLightDarkMode", Color.FromHex("#fff").MultiplyAlpha(0.7) },
                    { "ColorSecondaryContrastDisabledDarkMode", Color.FromHex("#fff").MultiplyAlpha(0.38) },
                    { "ColorTertiaryDarkMode", Color.FromHex("#F50057") },
                    { "ColorTertiaryContrastDarkMode", Color.FromHex("#fff") },
                    { "ColorTertiaryContrastDisabledDarkMode", ReferencedColor.FromBase("ColorTertiaryContrast").MultiplyAlpha(0.38) },
                    { "ColorAppBarDarkMode", Color.FromHex("#00BCD4") },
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
        /// Has the same primary block as CyanPink, cyan #00BCD4 with its light and dark shades, and
        /// the same references and contrast entries. Only the secondary, secondary-light,
        /// secondary-dark and tertiary hexes change, to a red family. The two tables therefore
        /// differ in exactly four entries of each half. As in CyanPink, the dark half copies the
        /// light literals one for one.
        /// </summary>
        public static ColorsDictionary CyanRed
        {
            // Builds a new table on each read, like every property here. ColorAppBar is written as
            // the literal #00BCD4 rather than a reference to ColorPrimary. Retuning the primary
            // hex therefore leaves the app bar colour unchanged unless that entry is edited too,
            // in both halves.
            get
            {
                // The splash, promo and page gradient pairs all run from ColorPrimaryDark at the
                // start to ColorPrimary at the end. Here each pair names #0097A7 and #00BCD4 by
                // way of those keys rather than by literal. The same start-dark, end-primary
                // pattern holds in all four tables, so changing the two primary keys moves all
                // three gradients together.
                return new ColorsDictionary()
                {
                    // light
                    { "ColorPrimary", Color.FromHex("#00BCD4") },
                    { "ColorPrimaryLight", Color.FromHex("#B2EBF2") },
                    { "ColorPrimaryDark", Color.FromHex("#0097A7") },
                    { "ColorPrimaryContrast", Color.FromHex("#000") },
                    { "ColorPrimaryContrastLight", Color.FromHex("#000").MultiplyAlpha(0.56) },
                    { "ColorPrimaryContrastDisabled", Color.FromHex("#000").MultiplyAlpha(0.38) },
                    { "ColorSecondary", Color.FromHex("#FF1744") },
                    { "ColorSecondaryLight", Color.FromHex("#FF5252") },
                    { "ColorSecondaryDark", Color.FromHex("#D50000") },
                    { "ColorSecondaryContrast", Color.FromHex("#fff") },
                    { "ColorSecondaryContrastLight", Color.FromHex("#fff").MultiplyAlpha(0.7) },
                    { "ColorSecondaryContrastDisabled", Color.FromHex("#fff").MultiplyAlpha(0.38) },
                    { "ColorTertiary", Color.FromHex("#FF1744") },
                    { "ColorTertiaryContrast", Color.FromHex("#fff") },
                    { "ColorTertiaryContrastDisabled", ReferencedColor.FromBase("ColorTertiaryContrast").MultiplyAlpha(0.38) },
                    { "ColorAppBar", Color.FromHex("#00BCD4") },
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
                    { "ColorOnBoardingCellButtonForeground", Color.FromHex("#FFF") },

                    // dark
                    { "ColorPrimaryDarkMode", Color.FromHex("#00BCD4") },
                    { "ColorPrimaryLightDarkMode", Color.FromHex("#B2EBF2") },
                    { "ColorPrimaryDarkDarkMode", Color.FromHex("#0097A7") },
                    { "ColorPrimaryContrastDarkMode", Color.FromHex("#000") },
                    { "ColorPrimaryContrastLightDarkMode", Color.FromHex("#000").MultiplyAlpha(0.56) },
                    { "ColorPrimaryContrastDisabledDarkMode", Color.FromHex("#000").MultiplyAlpha(0.38) },
                    { "ColorSecondaryDarkMode", Color.FromHex("#FF1744") },
                    { "ColorSecondaryLightDarkMode", Color.FromHex("#FF5252") },
                    { "ColorSecondaryDarkDarkMode", Color.FromHex("#D50000") },
                    { "ColorSecondaryContrastDarkMode", Color.FromHex("#fff") },
                    { "ColorSecondaryContrastLightDarkMode", Color.FromHex("#fff").MultiplyAlpha(0.7) },
                    { "ColorSecondaryContrastDisabledDarkMode", Color.FromHex("#fff").MultiplyAlpha(0.38) },
                    { "ColorTertiaryDarkMode", Color.FromHex("#FF1744") },
                    { "ColorTertiaryContrastDarkMode", Color.FromHex("#fff") },
                    { "ColorTertiaryContrastDisabledDarkMode", ReferencedColor.FromBase("ColorTertiaryContrast").MultiplyAlpha(0.38) },
                    { "ColorAppBarDarkMode", Color.FromHex("#00BCD4") },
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
        /// Navy primary with green secondary and tertiary. Unlike the two cyan tables, the primary
        /// contrast here is white rather than black. ColorSecondaryContrastLight scales white by
        /// 0.56 instead of 0.7, so it matches ColorPrimaryContrastLight at 56 percent opacity.
        /// IsLightTheme is still false, as in every table here, even though this table and the
        /// others each carry a light and a dark half.
        /// </summary>
        public static ColorsDictionary DarkBlueNeonGreen
        {
            // Returns a fresh instance on every read. ColorAppBar again repeats the primary hex
            // #19377B as a literal instead of referencing ColorPrimary.
            get
            {
                // ColorTertiaryContrastDisabled is a reference to ColorTertiaryContrast with
                // MultiplyAlpha(0.38) applied. The primary and secondary disabled contrasts are
                // literal white times 0.38 instead. The tertiary entry is tied to its base key by
                // name, while the other two would need their own edits if the contrast colour
                // changed. Tertiary and secondary share #2ED061 but as two separate literals, not
                // as a reference.
                return new ColorsDictionary()
                {
                    // light
                    { "ColorPrimary", Color.FromHex("#19377B") },
                    { "ColorPrimaryLight", Color.FromHex("#0E85CE") },
                    { "ColorPrimaryDark", Color.FromHex("#051B4D") },
                    { "ColorPrimaryContrast", Color.FromHex("#FFF") },
                    { "ColorPrimaryContrastLight", Color.FromHex("#FFF").MultiplyAlpha(0.56) },
                    { "ColorPrimaryContrastDisabled", Color.FromHex("#FFF").MultiplyAlpha(0.38) },
                    { "ColorSecondary", Color.FromHex("#2ED061") },
                    { "ColorSecondaryLight", Color.FromHex("#78FF98") },
                    { "ColorSecondaryDark", Color.FromHex("#009A43") },
                    { "ColorSecondaryContrast", Color.FromHex("#FFF") },
                    { "ColorSecondaryContrastLight", Color.FromHex("#FFF").MultiplyAlpha(0.56) },
                    { "ColorSecondaryContrastDisabled", Color.FromHex("#FFF").MultiplyAlpha(0.38) },
                    { "ColorTertiary", Color.FromHex("#2ED061") },
                    { "ColorTertiaryContrast", Color.FromHex("#FFF") },
                    { "ColorTertiaryContrastDisabled", ReferencedColor.FromBase("ColorTertiaryContrast").MultiplyAlpha(0.38) },
                    { "ColorAppBar", Color.FromHex("#19377B") },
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
                    { "ColorOnBoardingCellButtonForeground", Color.FromHex("#FFF") },

                    // dark
                    { "ColorPrimaryDarkMode", Color.FromHex("#19377B") },
                    { "ColorPrimaryLightDarkMode", Color.FromHex("#0E85CE") },
                    { "ColorPrimaryDarkDarkMode", Color.FromHex("#051B4D") },
                    { "ColorPrimaryContrastDarkMode", Color.FromHex("#FFF") },
                    { "ColorPrimaryContrastLightDarkMode", Color.FromHex("#FFF").MultiplyAlpha(0.56) },
                    { "ColorPrimaryContrastDisabledDarkMode", Color.FromHex("#FFF").MultiplyAlpha(0.38) },
                    { "ColorSecondaryDarkMode", Color.FromHex("#2ED061") },
                    { "ColorSecondaryLightDarkMode", Color.FromHex("#78FF98") },
                    { "ColorSecondaryDarkDarkMode", Color.FromHex("#009A43") },
                    { "ColorSecondaryContrastDarkMode", Color.FromHex("#FFF") },
                    { "ColorSecondaryContrastLightDarkMode", Color.FromHex("#FFF").MultiplyAlpha(0.56) },
                    { "ColorSecondaryContrastDisabledDarkMode", Color.FromHex("#FFF").MultiplyAlpha(0.38) },
                    { "ColorTertiaryDarkMode", Color.FromHex("#2ED061") },
                    { "ColorTertiaryContrastDarkMode", Color.FromHex("#FFF") },
                    { "ColorTertiaryContrastDisabledDarkMode", ReferencedColor.FromBase("ColorTertiaryContrast").MultiplyAlpha(0.38) },
                    { "ColorAppBarDarkMode", Color.FromHex("#19377B") },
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
        /// Near-black primary with a single bright blue used for every secondary shade.
        /// ColorSecondary, ColorSecondaryLight and ColorSecondaryDark all hold #00b5ff, and
        /// ColorPrimary and ColorPrimaryLight are both #1C1C1C, with ColorPrimaryDark pure black.
        /// More entries are references here than in the other tables. The tertiary trio points at
        /// secondary keys instead of carrying its own hex, and the Light and Disabled contrast
        /// variants are derived from their base contrast keys.
        /// </summary>
        public static ColorsDictionary DarkGreyBlue
        {
            // Builds a new table per read, as the others do. ColorSubheaderHighlighted here
            // references ColorSecondary, whereas the other three tables point it at ColorPrimary.
            // Against a #1C1C1C primary, this gives the highlight the blue key instead of the
            // near-black one.
            get
            {
                // References can chain. ColorTertiaryContrastDisabled names
                // ColorSecondaryContrastLight, which names ColorSecondaryContrast with
                // MultiplyAlpha(0.56), which in turn is literal black with its alpha of 1.0 scaled
                // to 0.9. The disabled tertiary contrast therefore sits two references away from
                // any hex value. ColorPrimaryContrastLight is an opaque grey literal, #9E9E9E,
                // rather than a scaled alpha as in the other tables. Removing or renaming a key in
                // such a chain leaves every later entry naming a key that is no longer in the
                // table.
                return new ColorsDictionary()
                {
                    // light
                    { "ColorPrimary", Color.FromHex("#1C1C1C") },
                    { "ColorPrimaryLight", Color.FromHex("#1C1C1C") },
                    { "ColorPrimaryDark", Color.FromHex("#000") },
                    { "ColorPrimaryContrast", Color.FromHex("#f2f2f2") },
                    { "ColorPrimaryContrastLight", Color.FromHex("#9E9E9E") },
                    { "ColorPrimaryContrastDisabled", ReferencedColor.FromBase("ColorPrimaryContrast").MultiplyAlpha(0.38) },

                    { "ColorSecondary", Color.FromHex("#00b5ff") },
                    { "ColorSecondaryLight", Color.FromHex("#00b5ff") },
                    { "ColorSecondaryDark", Color.FromHex("#00b5ff") },
                    { "ColorSecondaryContrast", Color.FromHex("#000").MultiplyAlpha(0.9) },
                    { "ColorSecondaryContrastLight", ReferencedColor.FromBase("ColorSecondaryContrast").MultiplyAlpha(0.56) },
                    { "ColorSecondaryContrastDisabled", ReferencedColor.FromBase("ColorSecondaryContrast").MultiplyAlpha(0.38) },

                    { "ColorTertiary", ReferencedColor.FromBase("ColorSecondary") },
                    { "ColorTertiaryContrast", ReferencedColor.FromBase("ColorSecondaryContrast") },
                    { "ColorTertiaryContrastDisabled", ReferencedColor.FromBase("ColorSecondaryContrastLight") },

                    { "ColorAppBar", Color.FromHex("#1C1C1C") },
                    { "ColorActiveTabIosBar", ReferencedColor.FromBase("ColorTertiary") },
                    { "ColorSplashGradientStart", ReferencedColor.FromBase("ColorPrimaryDark") },
                    { "ColorSplashGradientEnd", ReferencedColor.FromBase("ColorPrimary") },
                    { "ColorPromoGradientStart", ReferencedColor.FromBase("ColorPrimaryDark") },
                    { "ColorPromoGradientEnd", ReferencedColor.FromBase("ColorPrimary") },
                    { "ColorPageGradientStart", ReferencedColor.FromBase("ColorPrimaryDark") },
                    { "ColorPageGradientEnd", ReferencedColor.FromBase("ColorPrimary") },
                    { "ColorSubheaderHighlighted", ReferencedColor.FromBase("ColorSecondary") },
                    { "ColorSwitch", ReferencedColor.FromBase("ColorSecondary") },
                    { "ColorOnBoardingCellButtonBackground", ReferencedColor.FromBase("ColorTertiary") },
                    { "ColorOnBoardingCellButtonForeground", Color.FromHex("#FFF") },

                    // dark
                    { "ColorPrimaryDarkMode", Color.FromHex("#1C1C1C") },
                    { "ColorPrimaryLightDarkMode", Color.FromHex("#1C1C1C") },
                    { "ColorPrimaryDarkDarkMode", Color.FromHex("#000") },
                    { "ColorPrimaryContrastDarkMode", Color.FromHex("#f2f2f2") },
                    { "ColorPrimaryContrastLightDarkMode", Color.FromHex("#9E9E9E") },
                    { "ColorPrimaryContrastDisabledDarkMode", ReferencedColor.FromBase("ColorPrimaryContrast").MultiplyAlpha(0.38) },

                    { "ColorSecondaryDarkMode", Color.FromHex("#00b5ff") },
                    { "ColorSecondaryLightDarkMode", Color.FromHex("#00b5ff") },
                    { "ColorSecondaryDarkDarkMode", Color.FromHex("#00b5ff") },
                    { "ColorSecondaryContrastDarkMode", Color.FromHex("#000").MultiplyAlpha(0.9) },
                    { "ColorSecondaryContrastLightDarkMode", ReferencedColor.FromBase("ColorSecondaryContrast").MultiplyAlpha(0.56) },
                    { "ColorSecondaryContrastDisabledDarkMode", ReferencedColor.FromBase("ColorSecondaryContrast").MultiplyAlpha(0.38) },

                    { "ColorTertiaryDarkMode", ReferencedColor.FromBase("ColorSecondary") },
                    { "ColorTertiaryContrastDarkMode", ReferencedColor.FromBase("ColorSecondaryContrast") },
                    { "ColorTertiaryContrastDisabledDarkMode", ReferencedColor.FromBase("ColorSecondaryContrastLight") },

                    { "ColorAppBarDarkMode", Color.FromHex("#1C1C1C") },
                    { "ColorActiveTabIosBarDarkMode", ReferencedColor.FromBase("ColorTertiary") },
                    { "ColorSplashGradientStartDarkMode", ReferencedColor.FromBase("ColorPrimaryDark") },
                    { "ColorSplashGradientEndDarkMode", ReferencedColor.FromBase("ColorPrimary") },
                    { "ColorPromoGradientStartDarkMode", ReferencedColor.FromBase("ColorPrimaryDark") },
                    { "ColorPromoGradientEndDarkMode", ReferencedColor.FromBase("ColorPrimary") },
                    { "ColorPageGradientStartDarkMode", ReferencedColor.FromBase("ColorPrimaryDark") },
                    { "ColorPageGradientEndDarkMode", ReferencedColor.FromBase("ColorPrimary") },
                    { "ColorSubheaderHighlightedDarkMode", ReferencedColor.FromBase("ColorSecondary") },
                    { "ColorSwitchDarkMode", ReferencedColor.FromBase("ColorSecondary") },
                    { "ColorOnBoardingCellButtonBackgroundDarkMode", ReferencedColor.FromBase("ColorTertiary") },
                    { "ColorOnBoardingCellButtonForegroundDarkMode", Color.FromHex("#FFF") },
                    { "IsLightTheme", false },
                };
            }
        }
    }
}
