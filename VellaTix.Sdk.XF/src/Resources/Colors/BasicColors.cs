/*
 * Supplies a fixed palette of named Xamarin.Forms colors as a ColorsDictionary: overlay, contrast,
 * age-rating, error, gradient and transparent shades. Several overlay shades are opaque black with
 * reduced alpha. One entry points at another key through ReferencedColor.FromBase instead of
 * holding its own color.
 */
using Xamarin.Forms;
using VellaTix.Sdk.XF.Helpers;

namespace VellaTix.Sdk.XF.Resources.Colors
{
	public static class BasicColors
	{
        /// <summary>
        /// Builds a new dictionary on each read, so changes made to one returned instance do not
        /// show up in later reads.
        /// </summary>
        public static ColorsDictionary Colors {
			get {
				// Shorthand hex for opaque black. MultiplyAlpha scales its alpha of 1, so
				// ColorOverlay54 ends up as black at alpha 0.54.
				var baseColor = Color.FromHex("#000");
				// Eight-digit hex codes put alpha first, so "#80FFFFFF" is white at alpha
				// 0x80/255, about 0.5.
				return new ColorsDictionary
				{
					["ColorOverlay"] = baseColor,
					["ColorOverlay0"] = baseColor.MultiplyAlpha(0),
					["ColorOverlay40"] = baseColor.MultiplyAlpha(0.40),
					["ColorOverlay50"] = baseColor.MultiplyAlpha(0.50),
					["ColorOverlay54"] = baseColor.MultiplyAlpha(0.54),
					["ColorOverlay85"] = baseColor.MultiplyAlpha(0.85),
					["ColorOverlayContrast"] = Color.FromHex("#FFF"),
					["ColorOverlayContrastLight"] = Color.FromHex("#B3FFFFFF"),
					["ColorOverlayContrastDisabled"] = Color.FromHex("#80FFFFFF"),
					["ColorOverlayProgressBarBg"] = Color.FromHex("#42FFFFFF"),
					["ColorPhotoCredits"] = Color.FromHex("#B3B2B2B2"),
					["ColorProgressBarWatched"] = Color.FromHex("#F0F0F0"),

					["ColorFavouriteButtonOnAssetCell"] = ReferencedColor.FromBase("ColorOverlayContrastLight"),
                    ["ColorErrorRed"] = Color.FromHex("#C30034"),
                    ["ColorContextMenuTint"] = Color.FromHex("#000000"),

                    ["ColorAge0"] = Color.FromHex("#6FB858"),
                    ["ColorAge7"] = Color.FromHex("#4C8FB9"),
                    ["ColorAge12"] = Color.FromHex("#D0D154"),
                    ["ColorAge16"] = Color.FromHex("#EA9C30"),
                    ["ColorAge18"] = Color.FromHex("#D54E4D"),

                    ["ErrorBoxViewBlueColor"] = Color.FromHex("#B2EBF2"),
                    ["ErrorTextBlueColor"] = Color.FromHex("#006064"),
                    ["ErrorIconBlueColor"] = Color.FromHex("#006064"),

                    ["ColorStartGradientProgressBar"] = Color.FromHex("#66FFFFFF"),
                    ["ColorEndGradientProgressBar"] = Color.FromHex("#99FFFFFF"),

                    ["ColorTransparent"] = Color.FromHex("#00000000"),
                    ["ColorTransparentWhite"] = Color.FromHex("#00FFFFFF"),
                    ["ColorOverlayLight"] = Color.FromHex("#99000000"),
                    ["ColorOverlayDisabled"] = Color.FromHex("#000").MultiplyAlpha (0.38),
                    ["ColorShadowStart"] = Color.FromHex("#000").MultiplyAlpha (0.20),

					["BannerBgColor"] = Color.FromHex("#00000000"),
				};
			}
		}
	}
}
