/*
 * Builds a fresh small ColorsDictionary of overlay and background tints, plus a ColorSwitch that
 * references ColorPrimary, a key this dictionary does not define.
 */
using VellaTix.Sdk.XF.Helpers;
using Xamarin.Forms;

namespace VellaTix.Sdk.XF.Resources.Colors
{
    public static class CustomColors
    {
        public static ColorsDictionary ORSColors => new ColorsDictionary
        {
            ["ColorOverlayContrastLight"] = Color.FromHex("#8AFFFFFF"),

            ["ColorLiveAssetBg"] = Color.FromHex("#14000000"),
            ["ColorProgressBarBg"] = Color.FromHex("#1F000000"),
            ["ColorSwitch"] = ReferencedColor.FromBase("ColorPrimary")
        };
    }
}
