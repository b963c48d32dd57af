/*
 * Picks a cell layout for each carousel row from a fixed table of layout names. Xamarin calls
 * OnSelectTemplate, which hands off to OnSelectKeyedTemplate. That method starts from a default
 * key, swaps in the row's own key when the item is carousel live data, then looks the key up in
 * the table. GetAllDataTemplates exposes that same table so callers can see every layout the
 * selector can produce.
 */
using VellaTix.Sdk.Abstractions.Infrastructure;
using VellaTix.Sdk.Abstractions.LiveData;
using VellaTix.Sdk.XF.Definitions;
using VellaTix.Sdk.XF.Tiles.RealmViewCells;
using System.Collections.Generic;
using Xamarin.Forms;

namespace VellaTix.Sdk.XF.Tiles
{
    /// <summary>
    /// Maps carousel rows to one of the registered layouts by the key the row carries.
    /// </summary>
    public class ListOfListTemplateSelector : DataTemplateSelector, IDataTemplateSelectorManager
    {
        /// <summary>
        /// Built once per selector, so each key always yields the same DataTemplate instance;
        /// Xamarin list views that recycle cells by template rely on getting the same instance for
        /// the same layout.
        /// </summary>
        private readonly Dictionary<string, DataTemplate> dataTemplates = new Dictionary<string, DataTemplate>
        {
            ["CarouselAssetPhotoSmall"] = new DataTemplate(typeof(CarouselPhotoSmall)),
            ["CarouselAssetPhotoMedium"] = new DataTemplate(typeof(CarouselPhotoMedium)),
            ["CarouselAssetPhotoLarge"] = new DataTemplate(typeof(CarouselPhotoLarge)),
            ["CarouselAssetPhotoXLarge"] = new DataTemplate(typeof(CarouselPhotoXLarge)),
            ["CarouselAssetPosterSmall"] = new DataTemplate(typeof(CarouselPosterSmall)),
            ["CarouselAssetPosterMedium"] = new DataTemplate(typeof(CarouselPosterMedium)),
            ["CarouselAssetPosterLarge"] = new DataTemplate(typeof(CarouselPosterLarge)),
            ["CarouselAssetPosterXLarge"] = new DataTemplate(typeof(CarouselPosterXLarge)),
            ["CarouselAssetMixSmall"] = new DataTemplate(typeof(CarouselMixSmall)),
            ["CarouselAssetMixMedium"] = new DataTemplate(typeof(CarouselMixMedium)),
            ["CarouselAssetMixLarge"] = new DataTemplate(typeof(CarouselMixLarge)),
            ["CarouselAssetMixXLarge"] = new DataTemplate(typeof(CarouselMixXLarge)),
            ["CarouselNowOnTv"] = new DataTemplate(typeof(CarouselNowOnTvCell)),
            ["CarouselRecordings"] = new DataTemplate(typeof(CarouselRecordingsCell)),
            ["CarouselBannerList"] = new DataTemplate(typeof(CarouselBannerListCell)),
            ["CarouselBannerCategories"] = new DataTemplate(typeof(CarouselBannerCategoriesCell)),
            ["CarouselBannerExtravaganza"] = new DataTemplate(typeof(CarouselBannerExtravaganzaCell)),
            ["CarouselBannerPanorama"] = new DataTemplate(typeof(CarouselBannerPanoramaCell)),
            ["CarouselBannerPhoto"] = new DataTemplate(typeof(CarouselBannerPhotoCell)),
            ["CarouselBannerListLarge"] = new DataTemplate(typeof(CarouselBannerListLargeCell)),
            ["CarouselBannerScalable"] = new DataTemplate(typeof(CarouselBannerScalableCell))
        };

        /// <summary>
        /// Only the template reaches Xamarin; the key is dropped and the container is not
        /// consulted.
        /// </summary>
        protected override DataTemplate OnSelectTemplate(object item, BindableObject container) => OnSelectKeyedTemplate(item).Item2;

        /// <summary>
        /// Example: a carousel row whose TemplateSelectorKey is "CarouselBannerPhoto" yields that
        /// key and the banner photo template, while a plain string item yields
        /// "CarouselAssetPhotoSmall" and the small photo template.
        /// </summary>
        public (string Key, DataTemplate Value) OnSelectKeyedTemplate(object item)
        {
            // Items that are not ListOfListsCarouselLiveData fall back to the small photo
            // carousel.
            var key = "CarouselAssetPhotoSmall";

            // A null item fails this type test and keeps the default key.
            if (item is ListOfListsCarouselLiveData tile)
            {
                // The row data supplies the key directly, so it must match one of the dictionary
                // keys exactly.
                key = tile.TemplateSelectorKey;
            }

            // An unknown or null key is only logged; the key is still returned with a null
            // template.
            if (!dataTemplates.TryGetValue(key ?? string.Empty, out var datatemplate))
            {
                Logger.Break("This shouldn't happen!");
            }

            // The key comes back as it was, even if null; string.Empty stands in only for the
            // lookup, because Dictionary throws on a null key.
            return (key, datatemplate);
        }

        /// <summary>
        /// Hands out the field itself, so changes made through this interface alter what later
        /// selections find.
        /// </summary>
        public IDictionary<string, DataTemplate> GetAllDataTemplates() => dataTemplates;
    }
}
