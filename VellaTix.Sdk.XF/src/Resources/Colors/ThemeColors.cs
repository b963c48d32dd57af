/*
 * Holds a set of named color palettes. Each static property builds a ColorsDictionary that maps
 * string keys to Xamarin.Forms colors. Most keys come in pairs, a plain key and the same key with
 * "DarkMode" appended, so one palette carries values for both appearance modes. Palettes that
 * don't change with the mode repeat the same value in both halves of each pair. Three entries in
 * every palette are ReferencedColor values that name another key by string instead of giving a
 * fixed color. ColorsDictionary and ReferencedColor come from the Helpers namespace imported here.
 */
using VellaTix.Sdk.XF.Helpers;
using Xamarin.Forms;

namespace VellaTix.Sdk.XF.Resources.Colors
{
    /// <summary>
    /// Static class with no state: every member is a get-only property whose body is "=&gt; new
    /// ()". Each read therefore builds a new ColorsDictionary and runs the whole initializer again,
    /// so a caller that changes the returned dictionary doesn't affect the next read. Each palette
    /// lists the same 48 keys, though the order differs slightly from palette to palette.
    /// ColorTextExtraLight, ColorBgTabletNextProgram, ColorAssetMessage and ColorPremiereDate have
    /// no DarkMode partner. When adding a key, add it to every palette, because the properties
    /// share no base dictionary and none of them falls back to another.
    /// </summary>
    public static class ThemeColors
    {
        /// <summary>
        /// A dark palette in which every DarkMode entry equals its plain entry, so switching modes
        /// changes nothing here. Three-digit hex strings are expanded by FromHex, so "#888" is
        /// "#888888" and "#fff" is white. MultiplyAlpha scales the alpha of an opaque color. For
        /// example, "#111111".MultiplyAlpha(0.9) gives the "#111111" background at alpha 0.9 for
        /// the player panel and the popup, so content behind them shows through faintly. Text is
        /// white, while ColorSecondaryText and the banner texts are black, and the banner subtitle
        /// is black at alpha 0.7.
        /// </summary>
        public static ColorsDictionary VellaTix2020Theme => new ()
        {
            {"ColorText",                       Color.FromHex ("#fff")},
            {"ColorTextDarkMode",               Color.FromHex ("#fff")},
            {"ColorTextLight",                  Color.FromHex ("#888")},
            {"ColorTextLightDarkMode",          Color.FromHex ("#888")},
            {"ColorTextExtraLight",             Color.FromHex ("#888")},
            {"ColorTextDisabled",               Color.FromHex ("#444")},
            {"ColorTextDisabledDarkMode",       Color.FromHex ("#444")},
            {"ColorSecondaryText",              Color.FromHex ("#000")},
            {"ColorSecondaryTextDarkMode",      Color.FromHex ("#000")},
            {"ColorBg",                         Color.FromHex ("#111111")},
            {"ColorBgDarkMode",                 Color.FromHex ("#111111")},
            {"ColorBgDark",                     Color.FromHex ("#000")},
            {"ColorBgDarkDarkMode",             Color.FromHex ("#000")},
            {"ColorExtraBgDark",                Color.FromHex ("#000")},
            {"ColorExtraBgDarkDarkMode",        Color.FromHex ("#000")},
            {"ColorSettingsElementBg",          Color.FromHex ("#222")},
            {"ColorSettingsElementBgDarkMode",  Color.FromHex ("#222")},
            {"ColorCardsBg",                    Color.FromHex ("#222")},
            {"ColorCardsBgDarkMode",            Color.FromHex ("#222")},
            {"ColorDivider",                    Color.FromRgba (255, 255, 255, 0.12)},
            {"ColorDividerDarkMode",            Color.FromRgba (255, 255, 255, 0.12)},
            {"ColorDividerIos",                 Color.FromRgba (255, 255, 255, 0.2)},
            {"ColorDividerIosDarkMode",         Color.FromRgba (255, 255, 255, 0.2)},
            {"ColorIosSubheaderBg",             Color.FromHex ("#000")},
            {"ColorIosSubheaderBgDarkMode",     Color.FromHex ("#000")},
            {"ColorProgressBarBg",              Color.FromHex ("#eee").MultiplyAlpha(0.12)},
            {"ColorProgressBarBgDarkMode",      Color.FromHex ("#eee").MultiplyAlpha(0.12)},
            {"ColorPlayerInfoPanelBg",          Color.FromHex ("#111111").MultiplyAlpha(0.9)},
            {"ColorPlayerInfoPanelBgDarkMode",  Color.FromHex ("#111111").MultiplyAlpha(0.9)},
            {"ColorBingeWatchingPopupBg",       Color.FromHex ("#111111").MultiplyAlpha(0.9)},
            {"ColorBingeWatchingPopupBgDarkMode",       Color.FromHex ("#111111").MultiplyAlpha(0.9)},
            {"ColorBingeWatchingPopupTextColor",        Color.FromHex ("#fff")},
            {"ColorBingeWatchingPopupTextColorDarkMode",Color.FromHex ("#fff")},
            {"ColorBannerCellTitleText",        Color.FromHex ("#000")},
            {"ColorBannerCellTitleTextDarkMode",Color.FromHex ("#000")},
            {"ColorBannerCellSubtitleText",     Color.FromHex ("#000").MultiplyAlpha(0.7)},
            {"ColorBannerCellSubtitleTextDarkMode",Color.FromHex ("#000").MultiplyAlpha(0.7)},
            {"ColorTextSkipIntro",              Color.FromHex ("#000")},
            {"ColorTextSkipIntroDarkMode",      Color.FromHex ("#000")},
            {"ColorSkipIntroBg",                Color.FromHex ("#fff")},
            {"ColorSkipIntroBgDarkMode",        Color.FromHex ("#fff")},
            {"ColorLiveAssetBg",                Color.FromRgba (251, 186, 0, 0.1)},
            {"ColorLiveAssetBgDarkMode",        Color.FromRgba (251, 186, 0, 0.1)},
            {"ColorSelected",                   Color.FromHex ("#222")},
            {"ColorSelectedDarkMode",           Color.FromHex ("#222")},
            {"ColorBgTabletNextProgram",        ReferencedColor.FromBase("ColorCardsBg").MultiplyAlpha(0.7)},
            {"ColorAssetMessage",               ReferencedColor.FromBase("ColorTextDisabled")},
            {"ColorPremiereDate",               ReferencedColor.FromBase("ColorSecondary")},
        };
        
        /// <summary>
        /// A palette whose DarkMode entries really differ from the plain ones. Light mode uses
        /// black text on "#FAFAFA", and dark mode uses "#EEE" text on "#161219". Two entries use
        /// eight-digit hex, which FromHex reads as alpha first. So "#14FFFFFF" is white at alpha
        /// 0x14 = 20/255, about 0.08, and "#B3FFFFFF" is white at 179/255, about 0.70.
        /// ColorTextExtraLight takes the same arguments as ColorTextLightDarkMode, not those of
        /// ColorTextLight. ColorExtraBgDarkDarkMode keeps the light "#E0E0E0". The banner title is
        /// "#FFF" in light mode.
        /// </summary>
        public static ColorsDictionary MivoRo => new ()
        {
            {"ColorText",                       Color.FromHex ("#000")},
            {"ColorTextDarkMode",               Color.FromHex ("#EEE")},
            {"ColorTextLight",                  Color.FromRgba (0,0,0, 0.54)},
            {"ColorTextLightDarkMode",         Color.FromRgba (238,238,238, 0.54)},
            {"ColorTextExtraLight",            Color.FromRgba (238,238,238, 0.54)},
            {"ColorTextDisabled",              Color.FromRgba (0,0,0, 0.38)},
            {"ColorTextDisabledDarkMode",      Color.FromRgba (238,238,238, 0.38)},
            {"ColorSecondaryText",              Color.FromHex ("#FFF")},
            {"ColorSecondaryTextDarkMode",      Color.FromHex ("#EEE")},
            {"ColorBg",                         Color.FromHex ("#FAFAFA")},
            {"ColorBgDarkMode",                 Color.FromHex ("#161219")},
            {"ColorBgDark",                     Color.FromHex ("#F5F5F5")},
            {"ColorBgDarkDarkMode",             Color.FromHex ("#161219")},
            {"ColorExtraBgDark",                Color.FromHex ("#E0E0E0")},
            {"ColorExtraBgDarkDarkMode",        Color.FromHex ("#E0E0E0")},
            {"ColorCardsBg",                    Color.FromHex ("#FFF")},
            {"ColorCardsBgDarkMode",            Color.FromHex ("#161219")},
            {"ColorSettingsElementBg",          Color.FromHex ("#FFF")},
            {"ColorSettingsElementBgDarkMode",  Color.FromHex ("#161219")},
            {"ColorDivider",                    Color.FromRgba (0,0,0, 0.12)},
            {"ColorDividerDarkMode",            Color.FromRgba (238,238,238, 0.12)},
            {"ColorDividerIos",                 Color.FromRgba (0,0,0, 0.2)},
            {"ColorDividerIosDarkMode",         Color.FromRgba (238,238,238, 0.2)},
            {"ColorIosSubheaderBg",             Color.FromHex ("#EFEFF3")},
            {"ColorIosSubheaderBgDarkMode",     Color.FromHex ("#161219")},
            {"ColorProgressBarBg",              Color.FromRgba (0,0,0, 0.12)},
            {"ColorProgressBarBgDarkMode",      Color.FromHex ("#eee")},
            {"ColorPlayerInfoPanelBg",          Color.FromRgba (250,250,250, 0.9)},
            {"ColorPlayerInfoPanelBgDarkMode",  Color.FromHex ("#373737").MultiplyAlpha(0.9)},
            {"ColorBingeWatchingPopupBg",       Color.FromRgba (250,250,250, 0.9)},
            {"ColorBingeWatchingPopupBgDarkMode",       Color.FromHex ("#373737").MultiplyAlpha(0.9)},
            {"ColorBingeWatchingPopupTextColor",        Color.FromHex ("#000")},
            {"ColorBingeWatchingPopupTextColorDarkMode",Color.FromHex ("#EEE")},
            {"ColorLiveAssetBg",                Color.FromRgba (251, 186, 0, 0.1)},
            {"ColorLiveAssetBgDarkMode", Color.FromHex("#14FFFFFF")},
            {"ColorSelected",                   Color.FromHex ("#FFF")},
            {"ColorSelectedDarkMode",           Color.FromRgba (238,238,238, 0.38)},
            {"ColorBannerCellTitleText",        Color.FromHex ("#FFF")},
            {"ColorBannerCellTitleTextDarkMode",Color.FromRgba (238,238,238, 0.54)},
            {"ColorBannerCellSubtitleText",     Color.FromHex ("#B3FFFFFF")},
            {"ColorBannerCellSubtitleTextDarkMode",Color.FromHex ("#EEE")},
            {"ColorTextSkipIntro",              Color.FromHex ("#000")},
            {"ColorTextSkipIntroDarkMode",      Color.FromHex ("#000")},
            {"ColorSkipIntroBg",                Color.FromHex ("#fff")},
            {"ColorSkipIntroBgDarkMode",        Color.FromHex ("#fff")},
            {"ColorBgTabletNextProgram",        ReferencedColor.FromBase("ColorCardsBg").MultiplyAlpha(0.7)},
            {"ColorAssetMessage",               ReferencedColor.FromBase("ColorTextDisabled")},
            {"ColorPremiereDate",               ReferencedColor.FromBase("ColorSecondary")},
        };
        
        /// <summary>
        /// A light palette whose DarkMode entries match the plain ones. The dark divider entries
        /// are written as "#000" with MultiplyAlpha, where the plain ones use FromRgba. Both give
        /// black at alpha 0.12, or 0.2 for the iOS divider. Most entries repeat
        /// LightThemeWithDisabledDarkMode. The exceptions are the popup and ColorSelected. The
        /// popup background is the dark "#111111" at alpha 0.9 with white "#FFF" text.
        /// ColorSelected is "#424242" instead of white. Black ColorSecondaryText, black banner
        /// texts and the subtitle at alpha 0.7 stay as in the other light palettes.
        /// </summary>
        public static ColorsDictionary CalvaTorTheme => new ()
        {
            {"ColorText", Color.FromHex("#000")},
            {"ColorTextDarkMode", Color.FromHex("#000")},
            {"ColorTextLight", Color.FromRgba(0,0,0,0.54)},
            {"ColorTextLightDarkMode", Color.FromRgba(0,0,0,0.54)},
            {"ColorTextExtraLight", Color.FromRgba(0,0,0,0.54)},
            {"ColorTextDisabled", Color.FromRgba (0, 0, 0, 0.38)},
            {"ColorTextDisabledDarkMode", Color.FromRgba (0, 0, 0, 0.38)},
            {"ColorSecondaryText", Color.FromHex("#000")},
            {"ColorSecondaryTextDarkMode", Color.FromHex("#000")},
            {"ColorBg", Color.FromHex("#FAFAFA")},
            {"ColorBgDarkMode", Color.FromHex("#FAFAFA")},
            {"ColorBgDark", Color.FromHex("#F5F5F5")},
            {"ColorBgDarkDarkMode", Color.FromHex("#F5F5F5")},
            {"ColorExtraBgDark", Color.FromHex("#E0E0E0")},
            {"ColorExtraBgDarkDarkMode", Color.FromHex("#E0E0E0")},
            {"ColorCardsBg", Color.FromHex("#FFF")},
            {"ColorCardsBgDarkMode", Color.FromHex("#FFF")},
            {"ColorSettingsElementBg", Color.FromHex("#FFF")},
            {"ColorSettingsElementBgDarkMode", Color.FromHex("#FFF")},
            {"ColorDivider", Color.FromRgba(0,0,0,0.12)},
            {"ColorDividerDarkMode", Color.FromHex("#000").MultiplyAlpha(0.12)},
            {"ColorDividerIos", Color.FromRgba(0,0,0,0.2)},
            {"ColorDividerIosDarkMode", Color.FromHex("#000").MultiplyAlpha(0.2)},
            {"ColorIosSubheaderBg", Color.FromHex("#EFEFF3")},
            {"ColorIosSubheaderBgDarkMode", Color.FromHex("#EFEFF3")},
            {"ColorProgressBarBg", Color.FromRgba(0,0,0, 0.12)},
            {"ColorProgressBarBgDarkMode", Color.FromRgba(0,0,0, 0.12)},
            {"ColorPlayerInfoPanelBg", Color.FromRgba(250,250,250, 0.9)},
            {"ColorPlayerInfoPanelBgDarkMode", Color.FromRgba(250,250,250,0.9)},
            {"ColorBingeWatchingPopupBg", Color.FromHex("#111111").MultiplyAlpha(0.9)},
            {"ColorBingeWatchingPopupBgDarkMode", Color.FromHex("#111111").MultiplyAlpha(0.9)},
            {"ColorBingeWatchingPopupTextColor", Color.FromHex("#FFF")},
            {"ColorBingeWatchingPopupTextColorDarkMode", Color.FromHex("#FFF")},
            {"ColorLiveAssetBg", Color.FromRgba(251,186,0, 0.1)},
            {"ColorLiveAssetBgDarkMode", Color.FromRgba(251,186,0, 0.1)},
            {"ColorSelected",                   Color.FromHex ("#424242")},
            {"ColorSelectedDarkMode",           Color.FromHex ("#424242")},
            {"ColorBannerCellTitleText", Color.FromHex ("#000")},
            {"ColorBannerCellTitleTextDarkMode", Color.FromHex ("#000")},
            {"ColorBannerCellSubtitleText", Color.FromHex ("#000").MultiplyAlpha(0.7)},
            {"ColorBannerCellSubtitleTextDarkMode", Color.FromHex ("#000").MultiplyAlpha(0.7)},
            {"ColorTextSkipIntro", Color.FromHex ("#000")},
            {"ColorTextSkipIntroDarkMode", Color.FromHex ("#000")},
            {"ColorSkipIntroBg", Color.FromHex ("#fff")},
            {"ColorSkipIntroBgDarkMode", Color.FromHex ("#fff")},
            {"ColorBgTabletNextProgram",        ReferencedColor.FromBase("ColorCardsBg").MultiplyAlpha(0.7)},
            {"ColorAssetMessage",               ReferencedColor.FromBase("ColorTextDisabled")},
            {"ColorPremiereDate",               ReferencedColor.FromBase("ColorSecondary")},
        };
        
        /// <summary>
        /// A dark grey palette with "#dddddd" text on "#212121" backgrounds and "#2f2f2f" cards.
        /// ColorTextDisabled is not a fixed color: it is a ReferencedColor naming "ColorText" with
        /// MultiplyAlpha(0.38). Because the reference is a string, the compiler will not catch a
        /// renamed ColorText key. The dividers, including the iOS ones, are "#2f2f2f" at alpha
        /// 0.12, not 0.2. Only ColorSecondaryText and the banner texts change with the mode. The
        /// banner title goes from "#fff" to "#9E9E9E", the subtitle from "#fff" at 0.7 to
        /// "#dddddd", and the secondary text from "#fff" to "#dddddd".
        /// </summary>
        public static ColorsDictionary WelbeLorTheme => new ()
        {
            {"ColorText", Color.FromHex("#dddddd")},
            {"ColorTextDarkMode", Color.FromHex("#dddddd")},
            {"ColorTextLight", Color.FromHex("#9E9E9E")},
            {"ColorTextLightDarkMode", Color.FromHex("#9E9E9E")},
            {"ColorTextExtraLight", Color.FromHex("#9E9E9E")},
            {"ColorTextDisabled", ReferencedColor.FromBase("ColorText").MultiplyAlpha(0.38)},
            {"ColorTextDisabledDarkMode", ReferencedColor.FromBase("ColorText").MultiplyAlpha(0.38)},
            {"ColorSecondaryText", Color.FromHex("#fff")},
            {"ColorSecondaryTextDarkMode", Color.FromHex("#dddddd")},
            {"ColorBg", Color.FromHex("#212121")},
            {"ColorBgDarkMode", Color.FromHex("#212121")},
            {"ColorBgDark", Color.FromHex("#212121")},
            {"ColorBgDarkDarkMode", Color.FromHex("#212121")},
            {"ColorExtraBgDark", Color.FromHex("#212121")},
            {"ColorExtraBgDarkDarkMode", Color.FromHex("#212121")},
            {"ColorCardsBg", Color.FromHex("#2f2f2f")},
            {"ColorCardsBgDarkMode", Color.FromHex("#2f2f2f")},
            {"ColorSettingsElementBg", Color.FromHex("#2f2f2f")},
            {"ColorSettingsElementBgDarkMode", Color.FromHex("#2f2f2f")},
            {"ColorDivider", Color.FromHex("#2f2f2f").MultiplyAlpha(0.12)},
            {"ColorDividerDarkMode", Color.FromHex("#2f2f2f").MultiplyAlpha(0.12)},
            {"ColorDividerIos", Color.FromHex("#2f2f2f").MultiplyAlpha(0.12)},
            {"ColorDividerIosDarkMode", Color.FromHex("#2f2f2f").MultiplyAlpha(0.12)},
            {"ColorIosSubheaderBg", Color.FromHex("#212121")},
            {"ColorIosSubheaderBgDarkMode", Color.FromHex("#212121")},
            {"ColorProgressBarBg", Color.FromHex("#fff").MultiplyAlpha(0.12)},
            {"ColorProgressBarBgDarkMode", Color.FromHex("#fff").MultiplyAlpha(0.12)},
            {"ColorPlayerInfoPanelBg", Color.FromHex("#212121").MultiplyAlpha(0.9)},
            {"ColorPlayerInfoPanelBgDarkMode", Color.FromHex("#212121").MultiplyAlpha(0.9)},
            {"ColorBingeWatchingPopupBg", Color.FromHex("#212121").MultiplyAlpha(0.9)},
            {"ColorBingeWatchingPopupBgDarkMode", Color.FromHex("#212121").MultiplyAlpha(0.9)},
            {"ColorBingeWatchingPopupTextColor", Color.FromHex("#dddddd")},
            {"ColorBingeWatchingPopupTextColorDarkMode", Color.FromHex("#dddddd")},
            {"ColorLiveAssetBg", Color.FromHex("#00BFA5").MultiplyAlpha(0.2)},
            {"ColorLiveAssetBgDarkMode", Color.FromHex("#00BFA5").MultiplyAlpha(0.2)},
            {"ColorSelected",                   Color.FromHex ("#2f2f2f")},
            {"ColorSelectedDarkMode",           Color.FromHex ("#2f2f2f")},
            {"ColorBannerCellTitleText", Color.FromHex ("#fff")},
            {"ColorBannerCellTitleTextDarkMode", Color.FromHex ("#9E9E9E")},
            {"ColorBannerCellSubtitleText", Color.FromHex ("#fff").MultiplyAlpha(0.7)},
            {"ColorBannerCellSubtitleTextDarkMode", Color.FromHex ("#dddddd")},
            {"ColorTextSkipIntro", Color.FromHex ("#000")},
            {"ColorTextSkipIntroDarkMode", Color.FromHex ("#000")},
            {"ColorSkipIntroBg", Color.FromHex ("#fff")},
            {"ColorSkipIntroBgDarkMode", Color.FromHex ("#fff")},
            {"ColorBgTabletNextProgram",        ReferencedColor.FromBase("ColorCardsBg").MultiplyAlpha(0.7)},
            {"ColorAssetMessage",               ReferencedColor.FromBase("ColorTextDisabled")},
            {"ColorPremiereDate",               ReferencedColor.FromBase("ColorSecondary")},
        };

        /// <summary>
        /// This palette has the same light and dark pairs as MivoRo for text, backgrounds,
        /// dividers, the player panel and the popup. Unlike MivoRo, the banner title and subtitle
        /// stay black in both modes, and ColorSecondaryText is black rather than white. The
        /// DarkMode backgrounds are "#161219", while ColorExtraBgDarkDarkMode stays the light
        /// "#E0E0E0". The player panel and popup switch from (250,250,250) at 0.9 to "#373737" at
        /// 0.9 in dark mode.
        /// </summary>
        public static ColorsDictionary LightTheme => new ()
        {
            {"ColorText", Color.FromHex("#000")},
            {"ColorTextDarkMode", Color.FromHex("#EEE")},
            {"ColorTextLight", Color.FromRgba(0, 0, 0, 0.54)},
            {"ColorTextExtraLight", Color.FromRgba(0, 0, 0, 0.54)},
            {"ColorTextLightDarkMode", Color.FromRgba(238, 238, 238, 0.54)},
            {"ColorTextDisabled", Color.FromRgba(0,0,0, 0.38)},
            {"ColorTextDisabledDarkMode", Color.FromRgba(238, 238, 238, 0.38)},
            {"ColorSecondaryText", Color.FromHex("#000")},
            {"ColorSecondaryTextDarkMode", Color.FromHex("#000")},
            {"ColorBg", Color.FromHex("#FAFAFA")},
            {"ColorBgDarkMode", Color.FromHex("#161219")},
            {"ColorBgDark", Color.FromHex("#F5F5F5")},
            {"ColorBgDarkDarkMode", Color.FromHex("#161219")},
            {"ColorExtraBgDark", Color.FromHex("#E0E0E0")},
            {"ColorExtraBgDarkDarkMode", Color.FromHex("#E0E0E0")},
            {"ColorCardsBg", Color.FromHex("#FFF")},
            {"ColorCardsBgDarkMode", Color.FromHex("#161219")},
            {"ColorSettingsElementBg", Color.FromHex("#FFF")},
            {"ColorSettingsElementBgDarkMode", Color.FromHex("#161219")},
            {"ColorDivider", Color.FromRgba(0,0,0, 0.12)},
            {"ColorDividerDarkMode", Color.FromRgba(238, 238, 238, 0.12)},
            {"ColorDividerIos", Color.FromRgba(0,0,0, 0.2)},
            {"ColorDividerIosDarkMode", Color.FromRgba(238, 238, 238, 0.2)},
            {"ColorIosSubheaderBg", Color.FromHex("#EFEFF3")},
            {"ColorIosSubheaderBgDarkMode", Color.FromHex("#161219")},
            {"ColorProgressBarBg", Color.FromRgba(0,0,0, 0.12)},
            {"ColorProgressBarBgDarkMode", Color.FromHex("#eee")},
            {"ColorPlayerInfoPanelBg", Color.FromRgba(250,250,250, 0.9)},
            {"ColorPlayerInfoPanelBgDarkMode", Color.FromHex("#373737").MultiplyAlpha(0.9)},
            {"ColorBingeWatchingPopupBg", Color.FromRgba(250,250,250, 0.9)},
            {"ColorBingeWatchingPopupBgDarkMode", Color.FromHex("#373737").MultiplyAlpha(0.9)},
            {"ColorBingeWatchingPopupTextColor", Color.FromHex("#000")},
            {"ColorBingeWatchingPopupTextColorDarkMode", Color.FromHex("#EEE")},
            {"ColorLiveAssetBg", Color.FromRgba(251, 186, 0, 0.1)},
            {"ColorLiveAssetBgDarkMode", Color.FromHex("#14FFFFFF")},
            {"ColorSelected",                   Color.FromHex ("#FFF")},
            {"ColorSelectedDarkMode",           Color.FromRgba (238,238,238, 0.38)},
            {"ColorBannerCellTitleText", Color.FromHex ("#000")},
            {"ColorBannerCellTitleTextDarkMode", Color.FromHex ("#000")},
            {"ColorBannerCellSubtitleText", Color.FromHex ("#000").MultiplyAlpha(0.7)},
            {"ColorBannerCellSubtitleTextDarkMode", Color.FromHex ("#000").MultiplyAlpha(0.7)},
            {"ColorTextSkipIntro", Color.FromHex ("#000")},
            {"ColorTextSkipIntroDarkMode", Color.FromHex ("#000")},
            {"ColorSkipIntroBg", Color.FromHex ("#fff")},
            {"ColorSkipIntroBgDarkMode", Color.FromHex ("#fff")},
            {"ColorBgTabletNextProgram",        ReferencedColor.FromBase("ColorCardsBg").MultiplyAlpha(0.7)},
            {"ColorAssetMessage",               ReferencedColor.FromBase("ColorTextDisabled")},
            {"ColorPremiereDate",               ReferencedColor.FromBase("ColorSecondary")},
        };
        
        /// <summary>
        /// A dark palette in which every DarkMode entry equals its plain entry. Text and its
        /// lighter shades are all white scaled by MultiplyAlpha: 0.7 for ColorTextLight and
        /// ColorTextExtraLight, and 0.5 for the disabled text. Since "#fff" starts at alpha 1, the
        /// results are exactly those alphas. The backgrounds step through three greys: "#212121"
        /// for the darker backgrounds and the iOS subheader, "#303030" for the main background and
        /// the panels (at 0.9), and "#424242" for cards, settings elements and ColorSelected.
        /// Dividers are white at 0.12, or 0.2 on iOS.
        /// </summary>
        public static ColorsDictionary DarkTheme => new ()
        {
            {"ColorText", Color.FromHex("#fff")},
            {"ColorTextDarkMode", Color.FromHex("#fff")},
            {"ColorTextLight", Color.FromHex("#fff").MultiplyAlpha(0.7)},
            {"ColorTextExtraLight", Color.FromHex("#fff").MultiplyAlpha(0.7)},
            {"ColorTextLightDarkMode", Color.FromHex("#fff").MultiplyAlpha(0.7)},
            {"ColorTextDisabled", Color.FromHex("#fff").MultiplyAlpha(0.5)},
            {"ColorTextDisabledDarkMode", Color.FromHex("#fff").MultiplyAlpha(0.5)},
            {"ColorSecondaryText", Color.FromHex("#000")},
            {"ColorSecondaryTextDarkMode", Color.FromHex("#000")},
            {"ColorBg", Color.FromHex("#303030")},
            {"ColorBgDarkMode", Color.FromHex("#303030")},
            {"ColorBgDark", Color.FromHex("#212121")},
            {"ColorBgDarkDarkMode", Color.FromHex("#212121")},
            {"ColorExtraBgDark", Color.FromHex("#212121")},
            {"ColorExtraBgDarkDarkMode", Color.FromHex("#212121")},
            {"ColorCardsBg", Color.FromHex("#424242")},
            {"ColorCardsBgDarkMode", Color.FromHex("#424242")},
            {"ColorSettingsElementBg", Color.FromHex("#424242")},
            {"ColorSettingsElementBgDarkMode", Color.FromHex("#424242")},
            {"ColorDivider", Color.FromHex("#fff").MultiplyAlpha(0.12)},
            {"ColorDividerDarkMode", Color.FromHex("#fff").MultiplyAlpha(0.12)},
            {"ColorDividerIos", Color.FromHex("#fff").MultiplyAlpha(0.2)},
            {"ColorDividerIosDarkMode", Color.FromHex("#fff").MultiplyAlpha(0.2)},
            {"ColorIosSubheaderBg", Color.FromHex("#212121")},
            {"ColorIosSubheaderBgDarkMode", Color.FromHex("#212121")},
            {"ColorProgressBarBg", Color.FromHex("#fff").MultiplyAlpha(0.12)},
            {"ColorProgressBarBgDarkMode", Color.FromHex("#fff").MultiplyAlpha(0.12)},
            {"ColorPlayerInfoPanelBg", Color.FromHex("#303030").MultiplyAlpha(0.9)},
            {"ColorPlayerInfoPanelBgDarkMode", Color.FromHex("#303030").MultiplyAlpha(0.9)},
            {"ColorBingeWatchingPopupBg", Color.FromHex("#303030").MultiplyAlpha(0.9)},
            {"ColorBingeWatchingPopupBgDarkMode", Color.FromHex("#303030").MultiplyAlpha(0.9)},
            {"ColorBingeWatchingPopupTextColor", Color.FromHex("#fff")},
            {"ColorBingeWatchingPopupTextColorDarkMode", Color.FromHex("#fff")},
            {"ColorLiveAssetBg", Color.FromRgba(0, 191,165, 0.2)},
            {"ColorLiveAssetBgDarkMode", Color.FromRgba(0, 191,165, 0.2)},
            {"ColorSelected",                   Color.FromHex ("#424242")},
            {"ColorSelectedDarkMode",           Color.FromHex ("#424242")},
            {"ColorBannerCellTitleText", Color.FromHex ("#000")},
            {"ColorBannerCellTitleTextDarkMode", Color.FromHex ("#000")},
            {"ColorBannerCellSubtitleText", Color.FromHex ("#000").MultiplyAlpha(0.7)},
            {"ColorBannerCellSubtitleTextDarkMode", Color.FromHex ("#000").MultiplyAlpha(0.7)},
            {"ColorTextSkipIntro", Color.FromHex ("#000")},
            {"ColorTextSkipIntroDarkMode", Color.FromHex ("#000")},
            {"ColorSkipIntroBg", Color.FromHex ("#fff")},
            {"ColorSkipIntroBgDarkMode", Color.FromHex ("#fff")},
            {"ColorBgTabletNextProgram",        ReferencedColor.FromBase("ColorCardsBg").MultiplyAlpha(0.7)},
            {"ColorAssetMessage",               ReferencedColor.FromBase("ColorTextDisabled")},
            {"ColorPremiereDate",               ReferencedColor.FromBase("ColorSecondary")},
        };

        /// <summary>
        /// Built in the same way as DarkTheme, entry for entry, with only the colors swapped.
        /// "#37474f" replaces "#303030" for the main background, the panel and the popup. "#263238"
        /// replaces "#212121" for the darker backgrounds and the subheader. "#455a64" replaces
        /// "#424242" for cards, settings elements and ColorSelected. The live-asset tint uses alpha
        /// 0.25, where DarkTheme uses 0.2. Every DarkMode entry still equals its plain one. To add
        /// a key here, copy the matching DarkTheme entry and substitute the corresponding color
        /// from this mapping.
        /// </summary>
        public static ColorsDictionary DarkBlueTheme => new ()
        {
            {"ColorText", Color.FromHex("#fff")},
            {"ColorTextDarkMode", Color.FromHex("#fff")},
            {"ColorTextLight", Color.FromHex("#fff").MultiplyAlpha(0.7)},
            {"ColorTextExtraLight", Color.FromHex("#fff").MultiplyAlpha(0.7)},
            {"ColorTextLightDarkMode", Color.FromHex("#fff").MultiplyAlpha(0.7)},
            {"ColorTextDisabled", Color.FromHex("#fff").MultiplyAlpha(0.5)},
            {"ColorTextDisabledDarkMode", Color.FromHex("#fff").MultiplyAlpha(0.5)},
            {"ColorSecondaryText", Color.FromHex("#000")},
            {"ColorSecondaryTextDarkMode", Color.FromHex("#000")},
            {"ColorBg", Color.FromHex("#37474f")},
            {"ColorBgDarkMode", Color.FromHex("#37474f")},
            {"ColorBgDark", Color.FromHex("#263238")},
            {"ColorBgDarkDarkMode", Color.FromHex("#263238")},
            {"ColorExtraBgDark", Color.FromHex("#263238")},
            {"ColorExtraBgDarkDarkMode", Color.FromHex("#263238")},
            {"ColorCardsBg", Color.FromHex("#455a64")},
            {"ColorCardsBgDarkMode", Color.FromHex("#455a64")},
            {"ColorSettingsElementBg", Color.FromHex("#455a64")},
            {"ColorSettingsElementBgDarkMode", Color.FromHex("#455a64")},
            {"ColorDivider", Color.FromHex("#fff").MultiplyAlpha(0.12)},
            {"ColorDividerDarkMode", Color.FromHex("#fff").MultiplyAlpha(0.12)},
            {"ColorDividerIos", Color.FromHex("#fff").MultiplyAlpha(0.2)},
            {"ColorDividerIosDarkMode", Color.FromHex("#fff").MultiplyAlpha(0.2)},
            {"ColorIosSubheaderBg", Color.FromHex("#263238")},
            {"ColorIosSubheaderBgDarkMode", Color.FromHex("#263238")},
            {"ColorProgressBarBg", Color.FromHex("#fff").MultiplyAlpha(0.12)},
            {"ColorProgressBarBgDarkMode", Color.FromHex("#fff").MultiplyAlpha(0.12)},
            {"ColorPlayerInfoPanelBg", Color.FromHex("#37474f").MultiplyAlpha(0.9)},
            {"ColorPlayerInfoPanelBgDarkMode", Color.FromHex("#37474f").MultiplyAlpha(0.9)},
            {"ColorBingeWatchingPopupBg", Color.FromHex("#37474f").MultiplyAlpha(0.9)},
            {"ColorBingeWatchingPopupBgDarkMode", Color.FromHex("#37474f").MultiplyAlpha(0.9)},
            {"ColorBingeWatchingPopupTextColor", Color.FromHex("#fff")},
            {"ColorBingeWatchingPopupTextColorDarkMode", Color.FromHex("#fff")},
            {"ColorLiveAssetBg", Color.FromRgba(129, 212, 250, 0.25)},
            {"ColorLiveAssetBgDarkMode", Color.FromRgba(129, 212, 250, 0.25)},
            {"ColorSelected",                   Color.FromHex ("#455a64")},
            {"ColorSelectedDarkMode",           Color.FromHex ("#455a64")},
            {"ColorBannerCellTitleText", Color.FromHex ("#000")},
            {"ColorBannerCellTitleTextDarkMode", Color.FromHex ("#000")},
            {"ColorBannerCellSubtitleText", Color.FromHex ("#000").MultiplyAlpha(0.7)},
            {"ColorBannerCellSubtitleTextDarkMode", Color.FromHex ("#000").MultiplyAlpha(0.7)},
            {"ColorTextSkipIntro", Color.FromHex ("#000")},
            {"ColorTextSkipIntroDarkMode", Color.FromHex ("#000")},
            {"ColorSkipIntroBg", Color.FromHex ("#fff")},
            {"ColorSkipIntroBgDarkMode", Color.FromHex ("#fff")},
            {"ColorBgTabletNextProgram",        ReferencedColor.FromBase("ColorCardsBg").MultiplyAlpha(0.7)},
            {"ColorAssetMessage",               ReferencedColor.FromBase("ColorTextDisabled")},
            {"ColorPremiereDate",               ReferencedColor.FromBase("ColorSecondary")},
        };
        
        /// <summary>
        /// Built in the same way as DarkTheme and DarkBlueTheme, with brown values. "#4e342e" is
        /// used for the main background, the panel and the popup at 0.9. "#3e2723" is used for the
        /// darker backgrounds and the subheader. "#5d4037" is used for cards, settings elements and
        /// ColorSelected. The live-asset tint passes the same arguments as the light palettes,
        /// (251, 186, 0), but with alpha 0.2 instead of 0.1. Text, dividers and the progress bar
        /// are white at the same alphas as DarkTheme. Every DarkMode entry equals its plain one.
        /// </summary>
        public static ColorsDictionary DarkBrownTheme => new ()
        {
            {"ColorText", Color.FromHex("#fff")},
            {"ColorTextDarkMode", Color.FromHex("#fff")},
            {"ColorTextLight", Color.FromHex("#fff").MultiplyAlpha(0.7)},
            {"ColorTextExtraLight", Color.FromHex("#fff").MultiplyAlpha(0.7)},
            {"ColorTextLightDarkMode", Color.FromHex("#fff").MultiplyAlpha(0.7)},
            {"ColorTextDisabled", Color.FromHex("#fff").MultiplyAlpha(0.5)},
            {"ColorTextDisabledDarkMode", Color.FromHex("#fff").MultiplyAlpha(0.5)},
            {"ColorSecondaryText", Color.FromHex("#000")},
            {"ColorSecondaryTextDarkMode", Color.FromHex("#000")},
            {"ColorBg", Color.FromHex("#4e342e")},
            {"ColorBgDarkMode", Color.FromHex("#4e342e")},
            {"ColorBgDark", Color.FromHex("#3e2723")},
            {"ColorBgDarkDarkMode", Color.FromHex("#3e2723")},
            {"ColorExtraBgDark", Color.FromHex("#3e2723")},
            {"ColorExtraBgDarkDarkMode", Color.FromHex("#3e2723")},
            {"ColorCardsBg", Color.FromHex("#5d4037")},
            {"ColorCardsBgDarkMode", Color.FromHex("#5d4037")},
            {"ColorSettingsElementBg", Color.FromHex("#5d4037")},
            {"ColorSettingsElementBgDarkMode", Color.FromHex("#5d4037")},
            {"ColorDivider", Color.FromHex("#fff").MultiplyAlpha(0.12)},
            {"ColorDividerDarkMode", Color.FromHex("#fff").MultiplyAlpha(0.12)},
            {"ColorDividerIos", Color.FromHex("#fff").MultiplyAlpha(0.2)},
            {"ColorDividerIosDarkMode", Color.FromHex("#fff").MultiplyAlpha(0.2)},
            {"ColorIosSubheaderBg", Color.FromHex("#3e2723")},
            {"ColorIosSubheaderBgDarkMode", Color.FromHex("#3e2723")},
            {"ColorProgressBarBg", Color.FromHex("#fff").MultiplyAlpha(0.12)},
            {"ColorProgressBarBgDarkMode", Color.FromHex("#fff").MultiplyAlpha(0.12)},
            {"ColorPlayerInfoPanelBg", Color.FromHex("#4e342e").MultiplyAlpha(0.9)},
            {"ColorPlayerInfoPanelBgDarkMode", Color.FromHex("#4e342e").MultiplyAlpha(0.9)},
            {"ColorBingeWatchingPopupBg", Color.FromHex("#4e342e").MultiplyAlpha(0.9)},
            {"ColorBingeWatchingPopupBgDarkMode", Color.FromHex("#4e342e").MultiplyAlpha(0.9)},
            {"ColorBingeWatchingPopupTextColor", Color.FromHex("#fff")},
            {"ColorBingeWatchingPopupTextColorDarkMode", Color.FromHex("#fff")},
            {"ColorLiveAssetBg", Color.FromRgba(251, 186, 0, 0.2)},
            {"ColorLiveAssetBgDarkMode", Color.FromRgba(251, 186, 0, 0.2)},
            {"ColorSelected",                   Color.FromHex ("#5d4037")},
            {"ColorSelectedDarkMode",           Color.FromHex ("#5d4037")},
            {"ColorBannerCellTitleText", Color.FromHex ("#000")},
            {"ColorBannerCellTitleTextDarkMode", Color.FromHex ("#000")},
            {"ColorBannerCellSubtitleText", Color.FromHex ("#000").MultiplyAlpha(0.7)},
            {"ColorBannerCellSubtitleTextDarkMode", Color.FromHex ("#000").MultiplyAlpha(0.7)},
            {"ColorTextSkipIntro", Color.FromHex ("#000")},
            {"ColorTextSkipIntroDarkMode", Color.FromHex ("#000")},
            {"ColorSkipIntroBg", Color.FromHex ("#fff")},
            {"ColorSkipIntroBgDarkMode", Color.FromHex ("#fff")},
            {"ColorBgTabletNextProgram",        ReferencedColor.FromBase("ColorCardsBg").MultiplyAlpha(0.7)},
            {"ColorAssetMessage",               ReferencedColor.FromBase("ColorTextDisabled")},
            {"ColorPremiereDate",               ReferencedColor.FromBase("ColorSecondary")},
        };

        /// <summary>
        /// This palette matches WelbeLorTheme in its backgrounds, dividers, live-asset tint and
        /// derived disabled text ("#dddddd" at alpha 0.38). It differs in ColorSecondaryText and
        /// the banner texts, which are black in both modes. Every DarkMode entry equals its plain
        /// one.
        /// </summary>
        public static ColorsDictionary DarkGreyTheme => new ()
        {
            {"ColorText", Color.FromHex("#dddddd")},
            {"ColorTextDarkMode", Color.FromHex("#dddddd")},
            {"ColorTextLight", Color.FromHex("#9E9E9E")},
            {"ColorTextExtraLight", Color.FromHex("#9E9E9E")},
            {"ColorTextLightDarkMode", Color.FromHex("#9E9E9E")},
            {"ColorTextDisabled", ReferencedColor.FromBase("ColorText").MultiplyAlpha(0.38)},
            {"ColorTextDisabledDarkMode", ReferencedColor.FromBase("ColorText").MultiplyAlpha(0.38)},
            {"ColorSecondaryText", Color.FromHex("#000")},
            {"ColorSecondaryTextDarkMode", Color.FromHex("#000")},
            {"ColorBg", Color.FromHex("#212121")},
            {"ColorBgDarkMode", Color.FromHex("#212121")},
            {"ColorBgDark", Color.FromHex("#212121")},
            {"ColorBgDarkDarkMode", Color.FromHex("#212121")},
            {"ColorExtraBgDark", Color.FromHex("#212121")},
            {"ColorExtraBgDarkDarkMode", Color.FromHex("#212121")},
            {"ColorCardsBg", Color.FromHex("#2f2f2f")},
            {"ColorCardsBgDarkMode", Color.FromHex("#2f2f2f")},
            {"ColorSettingsElementBg", Color.FromHex("#2f2f2f")},
            {"ColorSettingsElementBgDarkMode", Color.FromHex("#2f2f2f")},
            {"ColorDivider", Color.FromHex("#2f2f2f").MultiplyAlpha(0.12)},
            {"ColorDividerDarkMode", Color.FromHex("#2f2f2f").MultiplyAlpha(0.12)},
            {"ColorDividerIos", Color.FromHex("#2f2f2f").MultiplyAlpha(0.12)},
            {"ColorDividerIosDarkMode", Color.FromHex("#2f2f2f").MultiplyAlpha(0.12)},
            {"ColorIosSubheaderBg", Color.FromHex("#212121")},
            {"ColorIosSubheaderBgDarkMode", Color.FromHex("#212121")},
            {"ColorProgressBarBg", Color.FromHex("#fff").MultiplyAlpha(0.12)},
            {"ColorProgressBarBgDarkMode", Color.FromHex("#fff").MultiplyAlpha(0.12)},
            {"ColorPlayerInfoPanelBg", Color.FromHex("#212121").MultiplyAlpha(0.9)},
            {"ColorPlayerInfoPanelBgDarkMode", Color.FromHex("#212121").MultiplyAlpha(0.9)},
            {"ColorBingeWatchingPopupBg", Color.FromHex("#212121").MultiplyAlpha(0.9)},
            {"ColorBingeWatchingPopupBgDarkMode", Color.FromHex("#212121").MultiplyAlpha(0.9)},
            {"ColorBingeWatchingPopupTextColor", Color.FromHex("#dddddd")},
            {"ColorBingeWatchingPopupTextColorDarkMode", Color.FromHex("#dddddd")},
            {"ColorLiveAssetBg", Color.FromHex("#00BFA5").MultiplyAlpha(0.2)},
            {"ColorLiveAssetBgDarkMode", Color.FromHex("#00BFA5").MultiplyAlpha(0.2)},
            {"ColorSelected",                   Color.FromHex ("#2f2f2f")},
            {"ColorSelectedDarkMode",           Color.FromHex ("#2f2f2f")},
            {"ColorBannerCellTitleText", Color.FromHex ("#000")},
            {"ColorBannerCellTitleTextDarkMode", Color.FromHex ("#000")},
            {"ColorBannerCellSubtitleText", Color.FromHex ("#000").MultiplyAlpha(0.7)},
            {"ColorBannerCellSubtitleTextDarkMode", Color.FromHex ("#000").MultiplyAlpha(0.7)},
            {"ColorTextSkipIntro", Color.FromHex ("#000")},
            {"ColorTextSkipIntroDarkMode", Color.FromHex ("#000")},
            {"ColorSkipIntroBg", Color.FromHex ("#fff")},
            {"ColorSkipIntroBgDarkMode", Color.FromHex ("#fff")},
            {"ColorBgTabletNextProgram",        ReferencedColor.FromBase("ColorCardsBg").MultiplyAlpha(0.7)},
            {"ColorAssetMessage",               ReferencedColor.FromBase("ColorTextDisabled")},
            {"ColorPremiereDate",               ReferencedColor.FromBase("ColorSecondary")},
        };

        /// <summary>
        /// A light palette with the mode switch turned off. Every DarkMode entry repeats its plain
        /// value, and each plain value equals the plain entry of the same key in LightTheme.
        /// Looking up a DarkMode key therefore gives the light color, such as black text on
        /// "#FAFAFA", instead of LightTheme's "#EEE" on "#161219". Welvetix, DorleRex and
        /// CalvaTorTheme follow this palette closely, so a change made here may also be wanted in
        /// those palettes. They do not inherit from it.
        /// </summary>
        public static ColorsDictionary LightThemeWithDisabledDarkMode => new ()
        {
            {"ColorText",                       Color.FromHex ("#000")},
            {"ColorTextDarkMode",               Color.FromHex ("#000")},
            {"ColorTextLight",                  Color.FromRgba (0,0,0, 0.54)},
            {"ColorTextLightDarkMode",          Color.FromRgba (0,0,0, 0.54)},
            {"ColorTextExtraLight",             Color.FromRgba (0,0,0, 0.54)},
            {"ColorTextDisabled",               Color.FromRgba (0,0,0, 0.38)},
            {"ColorTextDisabledDarkMode",       Color.FromRgba (0,0,0, 0.38)},
            {"ColorSecondaryText",              Color.FromHex ("#000")},
            {"ColorSecondaryTextDarkMode",      Color.FromHex ("#000")},
            {"ColorBg",                         Color.FromHex ("#FAFAFA")},
            {"ColorBgDarkMode",                 Color.FromHex ("#FAFAFA")},
            {"ColorBgDark",                     Color.FromHex ("#F5F5F5")},
            {"ColorBgDarkDarkMode",             Color.FromHex ("#F5F5F5")},
            {"ColorExtraBgDark",                Color.FromHex ("#E0E0E0")},
            {"ColorExtraBgDarkDarkMode",        Color.FromHex ("#E0E0E0")},
            {"ColorCardsBg",                    Color.FromHex ("#FFF")},
            {"ColorCardsBgDarkMode",            Color.FromHex ("#FFF")},
            {"ColorSettingsElementBg",          Color.FromHex ("#FFF")},
            {"ColorSettingsElementBgDarkMode",  Color.FromHex ("#FFF")},
            {"ColorDivider",                    Color.FromRgba (0,0,0, 0.12)},
            {"ColorDividerDarkMode",            Color.FromRgba (0,0,0, 0.12)},
            {"ColorDividerIos",                 Color.FromRgba (0,0,0, 0.2)},
            {"ColorDividerIosDarkMode",         Color.FromRgba (0,0,0, 0.2)},
            {"ColorIosSubheaderBg",             Color.FromHex ("#EFEFF3")},
            {"ColorIosSubheaderBgDarkMode",     Color.FromHex ("#EFEFF3")},
            {"ColorProgressBarBg",              Color.FromRgba (0,0,0, 0.12)},
            {"ColorProgressBarBgDarkMode",      Color.FromRgba (0,0,0, 0.12)},
            {"ColorPlayerInfoPanelBg",          Color.FromRgba (250,250,250, 0.9)},
            {"ColorPlayerInfoPanelBgDarkMode",  Color.FromRgba (250,250,250, 0.9)},
            {"ColorBingeWatchingPopupBg",       Color.FromRgba (250,250,250, 0.9)},
            {"ColorBingeWatchingPopupBgDarkMode",       Color.FromRgba (250,250,250, 0.9)},
            {"ColorBingeWatchingPopupTextColor",        Color.FromHex ("#000")},
            {"ColorBingeWatchingPopupTextColorDarkMode",Color.FromHex ("#000")},
            {"ColorLiveAssetBg",                Color.FromRgba (251, 186, 0, 0.1)},
            {"ColorLiveAssetBgDarkMode",        Color.FromRgba (251, 186, 0, 0.1)},
            {"ColorSelected",                   Color.FromHex ("#FFF")},
            {"ColorSelectedDarkMode",           Color.FromHex ("#FFF")},
            {"ColorBannerCellTitleText",        Color.FromHex ("#000")},
            {"ColorBannerCellTitleTextDarkMode",Color.FromHex ("#000")},
            {"ColorBannerCellSubtitleText",     Color.FromHex ("#000").MultiplyAlpha(0.7)},
            {"ColorBannerCellSubtitleTextDarkMode",Color.FromHex ("#000").MultiplyAlpha(0.7)},
            {"ColorTextSkipIntro",              Color.FromHex ("#000")},
            {"ColorTextSkipIntroDarkMode",      Color.FromHex ("#000")},
            {"ColorSkipIntroBg",                Color.FromHex ("#fff")},
            {"ColorSkipIntroBgDarkMode",        Color.FromHex ("#fff")},
            {"ColorBgTabletNextProgram",        ReferencedColor.FromBase("ColorCardsBg").MultiplyAlpha(0.7)},
            {"ColorAssetMessage",               ReferencedColor.FromBase("ColorTextDisabled")},
            {"ColorPremiereDate",               ReferencedColor.FromBase("ColorSecondary")},
        };

        /// <summary>
        /// Identical to LightThemeWithDisabledDarkMode in every entry except ColorSecondaryText.
        /// Here that key, and its DarkMode partner, is white "#FFF" instead of black. Every other
        /// key matches in both halves: black text and its 0.54 and 0.38 shades, the "#FAFAFA",
        /// "#F5F5F5" and "#E0E0E0" backgrounds, white cards, and a black banner title with a
        /// subtitle at alpha 0.7. Every DarkMode entry equals its plain one, so the palette looks
        /// the same in both modes.
        /// </summary>
        public static ColorsDictionary Welvetix => new ()
        {
            {"ColorText",                       Color.FromHex ("#000")},
            {"ColorTextDarkMode",               Color.FromHex ("#000")},
            {"ColorTextLight",                  Color.FromRgba (0, 0, 0, 0.54)},
            {"ColorTextExtraLight",             Color.FromRgba (0, 0, 0, 0.54)},
            {"ColorTextLightDarkMode",          Color.FromRgba (0, 0, 0, 0.54)},
            {"ColorTextDisabled",               Color.FromRgba (0, 0, 0, 0.38)},
            {"ColorTextDisabledDarkMode",       Color.FromRgba (0, 0, 0, 0.38)},
            {"ColorSecondaryText",              Color.FromHex ("#FFF")},
            {"ColorSecondaryTextDarkMode",      Color.FromHex ("#FFF")},
            {"ColorBg",                         Color.FromHex ("#FAFAFA")},
            {"ColorBgDarkMode",                 Color.FromHex ("#FAFAFA")},
            {"ColorBgDark",                     Color.FromHex ("#F5F5F5")},
            {"ColorBgDarkDarkMode",             Color.FromHex ("#F5F5F5")},
            {"ColorExtraBgDark",                Color.FromHex ("#E0E0E0")},
            {"ColorExtraBgDarkDarkMode",        Color.FromHex ("#E0E0E0")},
            {"ColorCardsBg",                    Color.FromHex ("#FFF")},
            {"ColorCardsBgDarkMode",            Color.FromHex ("#FFF")},
            {"ColorSettingsElementBg",          Color.FromHex ("#FFF")},
            {"ColorSettingsElementBgDarkMode",  Color.FromHex ("#FFF")},
            {"ColorDivider",                    Color.FromRgba (0, 0, 0, 0.12)},
            {"ColorDividerDarkMode",            Color.FromRgba (0, 0, 0, 0.12)},
            {"ColorDividerIos",                 Color.FromRgba (0, 0, 0, 0.2)},
            {"ColorDividerIosDarkMode",         Color.FromRgba (0, 0, 0, 0.2)},
            {"ColorIosSubheaderBg",             Color.FromHex ("#EFEFF3")},
            {"ColorIosSubheaderBgDarkMode",     Color.FromHex ("#EFEFF3")},
            {"ColorProgressBarBg",              Color.FromRgba (0, 0, 0, 0.12)},
            {"ColorProgressBarBgDarkMode",      Color.FromRgba (0, 0, 0, 0.12)},
            {"ColorPlayerInfoPanelBg",          Color.FromRgba (250, 250, 250, 0.9)},
            {"ColorPlayerInfoPanelBgDarkMode",  Color.FromRgba (250, 250, 250, 0.9)},
            {"ColorBingeWatchingPopupBg",       Color.FromRgba (250, 250, 250, 0.9)},
            {"ColorBingeWatchingPopupBgDarkMode",       Color.FromRgba (250, 250, 250, 0.9)},
            {"ColorBingeWatchingPopupTextColor",        Color.FromHex ("#000")},
            {"ColorBingeWatchingPopupTextColorDarkMode",Color.FromHex ("#000")},
            {"ColorLiveAssetBg",                Color.FromRgba (251, 186, 0, 0.1)},
            {"ColorLiveAssetBgDarkMode", Color.FromRgba (251, 186, 0, 0.1)},
            {"ColorSelected",                   Color.FromHex ("#FFF")},
            {"ColorSelectedDarkMode",           Color.FromHex ("#FFF")},
            {"ColorBannerCellTitleText",        Color.FromHex ("#000")},
            {"ColorBannerCellTitleTextDarkMode",Color.FromHex ("#000")},
            {"ColorBannerCellSubtitleText", Color.FromHex ("#000").MultiplyAlpha(0.7)},
            {"ColorBannerCellSubtitleTextDarkMode",Color.FromHex ("#000").MultiplyAlpha(0.7)},
            {"ColorTextSkipIntro",              Color.FromHex ("#000")},
            {"ColorTextSkipIntroDarkMode",      Color.FromHex ("#000")},
            {"ColorSkipIntroBg",                Color.FromHex ("#fff")},
            {"ColorSkipIntroBgDarkMode",        Color.FromHex ("#fff")},
            {"ColorBgTabletNextProgram",        ReferencedColor.FromBase("ColorCardsBg").MultiplyAlpha(0.7)},
            {"ColorAssetMessage",               ReferencedColor.FromBase("ColorTextDisabled")},
            {"ColorPremiereDate",               ReferencedColor.FromBase("ColorSecondary")},
        };

        /// <summary>
        /// Identical to LightThemeWithDisabledDarkMode except for the banner texts. The banner
        /// title is white "#fff", and the banner subtitle is "#fff" scaled by MultiplyAlpha(0.7),
        /// giving white at alpha 0.7, in both modes. ColorSecondaryText stays black, unlike in
        /// Welvetix, which changes that key instead. Every DarkMode entry equals its plain one, so
        /// appearance-mode changes do not alter this palette.
        /// </summary>
        public static ColorsDictionary DorleRex => new ()
        {
            {"ColorText", Color.FromHex("#000")},
            {"ColorTextDarkMode", Color.FromHex("#000")},
            {"ColorTextLight", Color.FromRgba(0,0,0,0.54)},
            {"ColorTextExtraLight", Color.FromRgba(0,0,0,0.54)},
            {"ColorTextLightDarkMode", Color.FromRgba(0,0,0,0.54)},
            {"ColorTextDisabled", Color.FromRgba (0, 0, 0, 0.38)},
            {"ColorTextDisabledDarkMode", Color.FromRgba (0, 0, 0, 0.38)},
            {"ColorSecondaryText", Color.FromHex("#000")},
            {"ColorSecondaryTextDarkMode", Color.FromHex("#000")},
            {"ColorBg", Color.FromHex("#FAFAFA")},
            {"ColorBgDarkMode", Color.FromHex("#FAFAFA")},
            {"ColorBgDark", Color.FromHex("#F5F5F5")},
            {"ColorBgDarkDarkMode", Color.FromHex("#F5F5F5")},
            {"ColorExtraBgDark", Color.FromHex("#E0E0E0")},
            {"ColorExtraBgDarkDarkMode", Color.FromHex("#E0E0E0")},
            {"ColorCardsBg", Color.FromHex("#FFF")},
            {"ColorCardsBgDarkMode", Color.FromHex("#FFF")},
            {"ColorSettingsElementBg", Color.FromHex("#FFF")},
            {"ColorSettingsElementBgDarkMode", Color.FromHex("#FFF")},
            {"ColorDivider", Color.FromRgba(0,0,0,0.12)},
            {"ColorDividerDarkMode", Color.FromRgba(0,0,0,0.12)},
            {"ColorDividerIos", Color.FromRgba(0,0,0,0.2)},
            {"ColorDividerIosDarkMode", Color.FromRgba(0,0,0,0.2)},
            {"ColorIosSubheaderBg", Color.FromHex("#EFEFF3")},
            {"ColorIosSubheaderBgDarkMode", Color.FromHex("#EFEFF3")},
            {"ColorProgressBarBg", Color.FromRgba(0,0,0, 0.12)},
            {"ColorProgressBarBgDarkMode", Color.FromRgba(0,0,0, 0.12)},
            {"ColorPlayerInfoPanelBg", Color.FromRgba(250,250,250, 0.9)},
            {"ColorPlayerInfoPanelBgDarkMode", Color.FromRgba(250,250,250, 0.9)},
            {"ColorBingeWatchingPopupBg", Color.FromRgba(250,250,250, 0.9)},
            {"ColorBingeWatchingPopupBgDarkMode", Color.FromRgba(250,250,250, 0.9)},
            {"ColorBingeWatchingPopupTextColor", Color.FromHex("#000")},
            {"ColorBingeWatchingPopupTextColorDarkMode", Color.FromHex("#000")},
            {"ColorLiveAssetBg", Color.FromRgba(251, 186, 0, 0.1)},
            {"ColorLiveAssetBgDarkMode", Color.FromRgba(251, 186, 0, 0.1)},
            {"ColorSelected",                   Color.FromHex ("#FFF")},
            {"ColorSelectedDarkMode",           Color.FromHex ("#FFF")},
            {"ColorBannerCellTitleText", Color.FromHex ("#fff")},
            {"ColorBannerCellTitleTextDarkMode", Color.FromHex ("#fff")},
            {"ColorBannerCellSubtitleText", Color.FromHex ("#fff").MultiplyAlpha(0.7)},
            {"ColorBannerCellSubtitleTextDarkMode", Color.FromHex ("#fff").MultiplyAlpha(0.7)},
            {"ColorTextSkipIntro", Color.FromHex ("#000")},
            {"ColorTextSkipIntroDarkMode", Color.FromHex ("#000")},
            {"ColorSkipIntroBg", Color.FromHex ("#fff")},
            {"ColorSkipIntroBgDarkMode", Color.FromHex ("#fff")},
            {"ColorBgTabletNextProgram",        ReferencedColor.FromBase("ColorCardsBg").MultiplyAlpha(0.7)},
            {"ColorAssetMessage",               ReferencedColor.FromBase("ColorTextDisabled")},
            {"ColorPremiereDate",               ReferencedColor.FromBase("ColorSecondary")},
        };

        /// <summary>
        /// A dark blue palette with white "#ffffff" text on "#001521", "#00111B" and "#0D1E2C"
        /// backgrounds. Every DarkMode entry equals its plain one. ColorTextExtraLight is
        /// eight-digit hex, read alpha first: "#B297B1CA" is the color 97B1CA at alpha 0xB2 =
        /// 178/255, about 0.70. All four divider keys are "#3F5667" at 0.3. The player panel uses
        /// its own "#001521" at 0.9. The popup, however, uses "#212121" at 0.9 with "#dddddd" text,
        /// and ColorSelected is "#2f2f2f", the same values as WelbeLorTheme. Disabled text again
        /// references "ColorText" at 0.38.
        /// </summary>
        public static ColorsDictionary ZALMERO => new ()
        {
            {"ColorText", Color.FromHex ("#ffffff")},
            {"ColorTextDarkMode", Color.FromHex ("#ffffff")},
            {"ColorTextLight", Color.FromHex ("#BDD8F4")},
            {"ColorTextLightDarkMode", Color.FromHex ("#BDD8F4")},
            {"ColorTextExtraLight", Color.FromHex ("#B297B1CA")},
            {"ColorTextDisabled", ReferencedColor.FromBase("ColorText").MultiplyAlpha(0.38)},
            {"ColorTextDisabledDarkMode", ReferencedColor.FromBase("ColorText").MultiplyAlpha(0.38)},
            {"ColorSecondaryText", Color.FromHex ("#000")},
            {"ColorSecondaryTextDarkMode", Color.FromHex ("#000")},
            {"ColorBg", Color.FromHex ("#001521")},
            {"ColorBgDarkMode", Color.FromHex ("#001521")},
            {"ColorBgDark", Color.FromHex ("#00111B") },
            {"ColorBgDarkDarkMode", Color.FromHex ("#00111B") },
            {"ColorExtraBgDark", Color.FromHex ("#00111B")},
            {"ColorExtraBgDarkDarkMode", Color.FromHex ("#00111B")},
            {"ColorCardsBg", Color.FromHex ("#0D1E2C") },
            {"ColorCardsBgDarkMode", Color.FromHex ("#0D1E2C") },
            {"ColorSettingsElementBg", Color.FromHex ("#0D1E2C") },
            {"ColorSettingsElementBgDarkMode", Color.FromHex ("#0D1E2C") },
            {"ColorDivider", Color.FromHex ("#3F5667").MultiplyAlpha(0.3)},
            {"ColorDividerDarkMode", Color.FromHex ("#3F5667").MultiplyAlpha(0.3)},
            {"ColorDividerIos", Color.FromHex ("#3F5667").MultiplyAlpha(0.3)},
            {"ColorDividerIosDarkMode", Color.FromHex ("#3F5667").MultiplyAlpha(0.3)},
            {"ColorIosSubheaderBg", Color.FromHex ("#001521")},
            {"ColorIosSubheaderBgDarkMode", Color.FromHex ("#001521")},
            {"ColorProgressBarBg", Color.FromHex ("#fff").MultiplyAlpha(0.12)},
            {"ColorProgressBarBgDarkMode", Color.FromHex ("#fff").MultiplyAlpha(0.12)},
            {"ColorPlayerInfoPanelBg", Color.FromHex ("#001521").MultiplyAlpha(0.9)},
            {"ColorPlayerInfoPanelBgDarkMode", Color.FromHex ("#001521").MultiplyAlpha(0.9)},
            {"ColorBingeWatchingPopupBg", Color.FromHex ("#212121").MultiplyAlpha(0.9)},
            {"ColorBingeWatchingPopupBgDarkMode", Color.FromHex ("#212121").MultiplyAlpha(0.9)},
            {"ColorBingeWatchingPopupTextColor", Color.FromHex ("#dddddd")},
            {"ColorBingeWatchingPopupTextColorDarkMode", Color.FromHex ("#dddddd")},
            {"ColorLiveAssetBg", Color.FromHex ("#00BFA5").MultiplyAlpha(0.2)},
            {"ColorLiveAssetBgDarkMode", Color.FromHex ("#00BFA5").MultiplyAlpha(0.2)},
            {"ColorSelected",                   Color.FromHex ("#2f2f2f")},
            {"ColorSelectedDarkMode",           Color.FromHex ("#2f2f2f")},
            {"ColorBannerCellTitleText", Color.FromHex ("#000")},
            {"ColorBannerCellTitleTextDarkMode", Color.FromHex ("#000")},
            {"ColorBannerCellSubtitleText", Color.FromHex ("#000").MultiplyAlpha(0.7)},
            {"ColorBannerCellSubtitleTextDarkMode", Color.FromHex ("#000").MultiplyAlpha(0.7)},
            {"ColorTextSkipIntro", Color.FromHex ("#000")},
            {"ColorTextSkipIntroDarkMode", Color.FromHex ("#000")},
            {"ColorSkipIntroBg", Color.FromHex ("#fff")},
            {"ColorSkipIntroBgDarkMode", Color.FromHex ("#fff")},
            {"ColorBgTabletNextProgram",        ReferencedColor.FromBase("ColorCardsBg").MultiplyAlpha(0.7)},
            {"ColorAssetMessage",               ReferencedColor.FromBase("ColorTextDisabled")},
            {"ColorPremiereDate",               ReferencedColor.FromBase("ColorSecondary")},
        };
    }
}
