/*
 * Builds the iOS settings screen as a master-detail page. The landscape settings page is the
 * master. The detail starts as a blank page filled with the app's subheader background colour. The
 * title comes from the strings service, and the tab icon is a glyph built from app resources.
 * Setting BlankPage raises a property-changed notification only when the new value differs from
 * the current one.
 */
using VellaTix.Sdk.Abstractions.Services;
using VellaTix.Sdk.Portable.Utils;
using Xamarin.Forms;
using Xamarin.Forms.PlatformConfiguration.iOSSpecific;
using Page = Xamarin.Forms.PlatformConfiguration.iOSSpecific.Page;
using Application = Xamarin.Forms.Application;

namespace VellaTix.Sdk.XF.Pages
{

    public class SettingsMasterDetailIosPage : Xamarin.Forms.MasterDetailPage
    {

        ContentPage _blankPage;

        public ContentPage BlankPage
        {
            get => _blankPage;
            set
            {
                // This guard skips the notification when the same page is assigned again. The
                // first assignment in the constructor replaces null, so it does notify.
                if (Equals(_blankPage, value)) return;
                _blankPage = value;
                OnPropertyChanged(nameof(BlankPage));
            }
        }

        public SettingsMasterDetailIosPage()
        {
            IconImageSource = GetFontImageSource("FontIconSettings");
            
            Title = SingletonUtil.Resolve<IStringsService>().Format("sdk.settings");
            // The colour keeps its default value when the resource key is missing or its value is
            // null.
            var backgroundColor = new Color();
            if (Application.Current.Resources.TryGetValue("ColorIosSubheaderBg", out var resource) && resource != null)
            {
                // The cast requires the resource to hold a Color; any other type throws
                // InvalidCastException.
                backgroundColor = (Color) resource;
            }

            BlankPage = new ContentPage
            {
                BackgroundColor = backgroundColor
            };
            Master = new SettingsIosLandscapePage();
            Detail = BlankPage;
        }

        private FontImageSource GetFontImageSource(string resourceKey)
        {
            // Both the font-family resource and the glyph resource must exist. The glyph lookup
            // runs only if "IconFont" is found; otherwise an empty FontImageSource is returned.
            if (!Application.Current.Resources.TryGetValue("IconFont", out var fontFamilyResource) ||
                !Application.Current.Resources.TryGetValue(resourceKey, out var glyphResource))
            {
                return new FontImageSource();
            }
            return new FontImageSource
            {
                FontFamily = fontFamilyResource.ToString(),
                Size = 24,
                Glyph = glyphResource.ToString()
            };
        }

    }

}
