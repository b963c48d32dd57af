/*
 * Chooses a now-on-TV cell from the item's content and the device idiom, and exposes both the
 * chosen key and the four-entry template table.
 */
using System.Collections.Generic;
using System.Linq;
using VellaTix.Sdk.Abstractions.LiveData;
using VellaTix.Sdk.XF.Definitions;
using VellaTix.Sdk.XF.Tiles.RealmViewCells;
using Xamarin.CommunityToolkit.Extensions;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace VellaTix.Sdk.XF.Tiles
{
    public class NowOnTvTemplateSelector : DataTemplateSelector, IDataTemplateSelectorManager
    {
        private const string NowOnTvItem = "NowOnTvItem";
        private const string NowOnTvItemLandscape = "NowOnTvItemLandscape";
        private const string NowOnTvHeader = "NowOnTvHeader";
        private const string NowOnTvCarousel = "NowOnTvCarousel";

        private readonly IDictionary<string, DataTemplate> dataTemplates = new Dictionary<string, DataTemplate>
        {
            [NowOnTvItem] = new DataTemplate(typeof(NowOnTvPortraitCell)),
            [NowOnTvItemLandscape] = new DataTemplate(typeof(NowOnTvLandscapeCell)),
            [NowOnTvHeader] = new DataTemplate(typeof(NowOnTvHeaderCell)),
            [NowOnTvCarousel] = new DataTemplate(typeof(CarouselNowOnTvRecommendationListCell)),
        };

        protected override DataTemplate OnSelectTemplate(
            object item,
            BindableObject container) => OnSelectKeyedTemplate(item).Item2;

        public (string Key, DataTemplate Value) OnSelectKeyedTemplate(object item)
        {
            // The default cell depends on the idiom, read through Xamarin.Essentials on each call:
            // landscape on tablets and portrait elsewhere. Any item that isn't a page item keeps
            // this default.
            var key = DeviceInfo.Idiom == DeviceIdiom.Tablet ? NowOnTvItemLandscape : NowOnTvItem;
            // Header text wins over carousel items. A page item with HeaderText "Top" and two
            // carousel items gets the header cell, while one with whitespace-only text and two
            // carousel items gets the carousel cell; with neither, it keeps the idiom default.
            if (item is NowOnTvPageLiveData.PageItem pageData)
            {
                if (!string.IsNullOrWhiteSpace(pageData.HeaderText))
                {
                    key = NowOnTvHeader;
                }
                else if (pageData.CarouselItems.Any())
                {
                    key = NowOnTvCarousel;
                }
            }

            // Every reachable key is one of the four constants, so the indexer finds an entry.
            return (key, dataTemplates[key]);
        }

        public IDictionary<string, DataTemplate> GetAllDataTemplates() => dataTemplates;
    }
}
