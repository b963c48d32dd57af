using VellaTix.Sdk.XF.Helpers;

using Xamarin.Forms;

namespace Alrito.Play.XF.Resources
{
    public static class AlritoPlayColors
    {
        /// <summary>
        /// A new dictionary is built on every read, so callers never share or mutate one instance.
        /// </summary>
        public static ColorsDictionary AlritoPlay
        {
            get
            {
                // Entries defined with ReferencedColor.FromBase follow the named base key.
                // Changing ColorPrimary therefore also changes the app bar, splash, promo and page
                // gradients, since their start and end both resolve to it, which gives a flat
                // background rather than a gradient.
                return new ColorsDictionary
                {
                    /* Colors used for main pages (Home page, Explore page, My Account)
                     * Used for background color of background header (if header is behind navigation bar) and navigation bar.
                     * Used for background color of navigation header on Home and Explore page.
                     * Used for background color of tabbar
                     * Used for gradient start on Explore page and for background color of error page.
                     */
                    ["ColorPrimary"] = Color.FromHex("#141414"),


                    /* Used for highlighted background */
                    ["ColorPrimaryLight"] = Color.FromHex("#242424"),

                    /* Used for pressed background */
                    ["ColorPrimaryDark"] = Color.FromHex("#101010"),

                    /* Color used for texts and icons on elements with ColorPrimary as background.
                     * Figma name: On Primary
                     */
                    ["ColorPrimaryContrast"] = Color.FromHex("#FFF"),

                    /* Used for helper texts on ColorPrimary background */
                    ["ColorPrimaryContrastLight"] = Color.FromHex("#FFF").MultiplyAlpha(0.7),

                    /* Used for disabled contrast color - Not in use */
                    ["ColorPrimaryContrastDisabled"] = Color.FromHex("#FFF").MultiplyAlpha(0.38),

                    /* Color used for background of title bar on main pages
                     * Color used for background of glow on image
                     * Color used for peek view on main pages
                     */
                    ["ColorSecondary"] = Color.FromHex("#ef3035"),

                    /* Used to colorize icon */
                    ["ColorSecondaryLight"] = Color.FromHex("#ef3035"),

                    /* Used for background of Book button */
                    ["ColorSecondaryDark"] = Color.FromHex("#AC1A1E"),

                    /* Color used for background and texts and icons on elements with ColorTertiary as background.
                     * Used for background of header on My account page
                     * Used for background of menu on My account page
                     */
                    ["ColorSecondaryContrast"] = Color.FromHex("#FFF"),

                    /* Used for default upcoming icon */
                    ["ColorSecondaryContrastLight"] = Color.FromHex("#FFF").MultiplyAlpha(0.7),

                    /* Used for button on successfully purchase and not in use on app */
                    ["ColorSecondaryContrastDisabled"] = Color.FromHex("#FFF").MultiplyAlpha(0.38),


                    /* Color used for background header on Configuration page (Account page) */
                    ["ColorTertiary"] = ReferencedColor.FromBase("ColorSecondary"),

                    /* White and / or black depends on theme */
                    ["ColorTertiaryContrast"] = Color.FromHex("#FFF"),

                    /* Disabled color */
                    ["ColorTertiaryContrastDisabled"] = ReferencedColor.FromBase("ColorTertiaryContrast"),


                    /* Color used for background and navigation bar on player page and my zone page */
                    ["ColorAppBar"] = ReferencedColor.FromBase("ColorPrimary"),

                    /* Color used for active tab icon on iOS */
                    ["ColorActiveTabIosBar"] = ReferencedColor.FromBase("ColorTertiary"),

                    /* Color used for beginning of gradient on splash */
                    ["ColorSplashGradientStart"] = ReferencedColor.FromBase("ColorPrimary"),

                    /* Color used for the end of gradient on splash */
                    ["ColorSplashGradientEnd"] = ReferencedColor.FromBase("ColorPrimary"),

                    /* Color used at the top (main color) of the promo banner */
                    ["ColorPromoGradientStart"] = ReferencedColor.FromBase("ColorPrimary"),

                    /* Color used at the bottom (black matte) of the promo banner */
                    ["ColorPromoGradientEnd"] = ReferencedColor.FromBase("ColorPrimary"),

                    /* Color used at the top (main color) of background. Also known as "width" of background */
                    ["ColorPageGradientStart"] = ReferencedColor.FromBase("ColorPrimary"),

                    /* Color used at the bottom (black color) of background. Also known as "height" of background */
                    ["ColorPageGradientEnd"] = ReferencedColor.FromBase("ColorPrimary"),

                    /* Used for highlight on subheaders */
                    ["ColorSubheaderHighlighted"] = ReferencedColor.FromBase("ColorSecondary"),

                    ["IsLightTheme"] = false
                };
            }
        }
    }
}
