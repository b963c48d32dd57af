/*
 * Builds the app's resource dictionary at runtime: every entry from the supplied theme map is
 * added first, then a fixed set of colors for overlays, age-rating badges and subheaders, and only
 * after that is the XAML part of the dictionary loaded.
 */
using System.Collections.Generic;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace VellaTix.Sdk.XF.Resources
{
    public partial class AppTheme : ResourceDictionary
    {
        public AppTheme(IDictionary<string, object> theme)
        {
            // Runs before InitializeComponent, so the theme and fixed colors are already in the
            // dictionary when the XAML part loads.
            InitColors(theme);
            InitializeComponent();
        }

        private void InitColors(IDictionary<string, object> theme)
        {
            foreach (var item in theme)
            {
                // Add rejects a key that is already present, so a theme key matching one of the
                // fixed keys below makes construction fail.
                Add(item.Key, item.Value);
            }

            Add("PlayColor", Color.FromRgba(255,255,255,255));
            Add("WhiteColor", Color.White);
            Add("GrayColor", Color.FromRgba(255,255,255,0.8));
            Add("GradientGray", Color.FromRgba(0,0,0,0.5));

            Add("AgeRatingBackgroundColor", Color.Transparent);            
            Add("AgeRating0Color", Color.FromHex("#6FB858"));
            Add("AgeRating7Color", Color.FromHex("#4C8FB9"));
            Add("AgeRating12Color", Color.FromHex("#D0D154"));
            Add("AgeRating16Color", Color.FromHex("#EA9C30"));
            Add("AgeRating18Color", Color.FromHex("#D54E4D"));

            Add("IosSubheaderBg", Color.FromHex("#F5F5F5"));
            Add("ColorThemePhotoOverlayTextPrimary", Color.FromHex("#FFF"));
            Add("ColorThemePhotoOverlayTextSecondary", Color.FromHex("#F5F5F5"));            
        }
    }
}
