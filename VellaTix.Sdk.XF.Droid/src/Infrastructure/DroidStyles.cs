/*
 * Maps button style names to Android drawable and color resource ids. The custom button renderer
 * looks up the element's style name here and uses "Default" when none is given. Keys are matched
 * case-sensitively by the default string comparer, and a name not listed throws on lookup.
 */
using System.Collections.Generic;

namespace VellaTix.Sdk.XF.Droid.Infrastructure
{
    public static class DroidStyles
    {
        /// <summary>
        /// The field is readonly, but the dictionary itself can still be changed at runtime, and
        /// any change affects every button styled afterwards.
        /// </summary>
        public static readonly Dictionary<string, ButtonStyleSet> ButtonStyles = new Dictionary<string, ButtonStyleSet>()
        {
            { 
                "Default", new ButtonStyleSet()
                {
                    BackgroundResource = Resource.Drawable.customButtonDefault,
                    TextColorResource = Resource.Color.light
                } 
            },
            {
                "Raised", new ButtonStyleSet()
                {
                    BackgroundResource = Resource.Drawable.customButtonRaised,
                    TextColorResource = Resource.Color.buttonLabelDark
                }
            },
            {
                "Pink", new ButtonStyleSet()
                {
                    BackgroundResource = Resource.Drawable.customButtonPink,
                    TextColorResource = Resource.Color.white
                }
            },
            {
                "Login", new ButtonStyleSet()
                {
                    BackgroundResource = Resource.Drawable.customButtonLogin,
                    TextColorResource = Resource.Color.tertiary_contrast
                }
            },
        };
    }
}
