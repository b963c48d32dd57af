/*
 * Two selectors, each extending IndicatorTemplateSelector with one extra cell template. Each
 * constructor registers its template in the inherited dataTemplates under a fixed key.
 * OnSelectKeyedTemplate returns that key and template for any AssetLiveData item, while every
 * other item, null included, goes to the base selector. OnSelectTemplate is overridden to route
 * through the keyed method, so both entry points agree.
 */
using System;
using VellaTix.Sdk.Abstractions.LiveData;
using VellaTix.Sdk.XF.Tiles.ViewCells;
using VellaTix.Sdk.XF.Utils;
using VellaTix.Sdk.XF.ViewModels;
using Xamarin.Forms;

namespace VellaTix.Sdk.XF.Tiles
{
    public class TvGuideOnPlayerHourAssetTemplateSelector : IndicatorTemplateSelector
    {
        public TvGuideOnPlayerHourAssetTemplateSelector()
        {
            // This key string must match the one read back in OnSelectKeyedTemplate below.
            dataTemplates["MiniHourCell"] = new DataTemplate(typeof(TvGuideOnPlayerAssetCell));
        }

        protected override DataTemplate OnSelectTemplate(object item, BindableObject container) => OnSelectKeyedTemplate(item).Item2;

        public override (string, DataTemplate) OnSelectKeyedTemplate(Object item)
        {
            return item switch
            {
                AssetLiveData _ => ("MiniHourCell", dataTemplates["MiniHourCell"]),
                _ => base.OnSelectKeyedTemplate(item)
            };
        }
    }

    public class TvGuideOnPlayerChannelAssetTemplateSelector : IndicatorTemplateSelector
    {
        public TvGuideOnPlayerChannelAssetTemplateSelector()
        {
            // The constructor body runs after the base constructor, so it adds to the inherited
            // dataTemplates, under a key that the switch below reads back.
            dataTemplates["MiniChannelAssetCell"] = new DataTemplate(typeof(TvGuideOnPlayerChannelAssetCell));
        }

        protected override DataTemplate OnSelectTemplate(object item, BindableObject container) => OnSelectKeyedTemplate(item).Item2;

        public override (string, DataTemplate) OnSelectKeyedTemplate(Object item)
        {
            return item switch
            {
                AssetLiveData _ => ("MiniChannelAssetCell", dataTemplates["MiniChannelAssetCell"]),
                _ => base.OnSelectKeyedTemplate(item)
            };
        }
    }
}
