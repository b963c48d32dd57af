/*
 * Extends the indicator selector with a channel cell: live asset items map to the channel cell,
 * and anything else falls back to the indicator cell chosen by the base class.
 */
using VellaTix.Sdk.Abstractions.LiveData;
using VellaTix.Sdk.XF.Tiles.Models;
using VellaTix.Sdk.XF.Tiles.ViewCells;
using Xamarin.Forms;

namespace VellaTix.Sdk.XF.Tiles
{
    public class ChannelTemplateSelector : IndicatorTemplateSelector
    {
        public ChannelTemplateSelector()
        {
            // Adds to the inherited table, so GetAllDataTemplates reports both the indicator and
            // channel entries.
            dataTemplates["ChannelCell"] = new DataTemplate(typeof(TvGuideChannelAssetCell));
        }
        protected override DataTemplate OnSelectTemplate(object item, BindableObject container) => OnSelectKeyedTemplate(item).Item2;

        public override (string Key, DataTemplate Value) OnSelectKeyedTemplate(object item)
        {
            if(item is AssetLiveData cacheAsset)
            {
                return ("ChannelCell", dataTemplates["ChannelCell"]);
            }

            return base.OnSelectKeyedTemplate(item);
        }
    }
}
