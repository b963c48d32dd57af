/*
 * Keys naming injectable XAML regions such as the asset header, gallery, banner sections and
 * settings content. Unknown is declared first, so it is the zero and default value.
 */
namespace VellaTix.Sdk.XF.XamlInjector
{
    public enum XamlInjectorKeys
    {
        Unknown,
        AssetHeader,
        AssetGallery,
        AssetListControl,
        AssetPlayControl,
        AssetSeriesEpisodesList,
        BannerSectionPortrait,
        BannerSectionLandscape,
        SettingsIosPortraitPageContent,
        SettingsIosLandscapePageContent,
        PlaySectionControl
    }
}
