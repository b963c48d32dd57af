/*
 * Picks the episode cell layout by device idiom alone. Tablets get the tablet cell and every other
 * idiom gets the phone cell; the item itself is never inspected.
 */
using System.Collections.Generic;
using VellaTix.Sdk.XF.Tiles.ViewCells;
using Xamarin.Forms;

namespace VellaTix.Sdk.XF.Tiles
{
    public class AssetSeriesEpisodeTemplateSelector:DataTemplateSelector
    {
        private readonly IDictionary<string, DataTemplate> dataTemplates = new Dictionary<string, DataTemplate>
        {
            ["tabletCell"] = new DataTemplate(typeof(AssetSeriesEpisodeTabletCell)),
            ["phoneCell"] = new DataTemplate(typeof(AssetSeriesEpisodePhoneCell))
        };

        protected override DataTemplate OnSelectTemplate(object item, BindableObject container)
        {
            // Idiom is read on every call rather than fixed at construction.
            if (Device.Idiom != TargetIdiom.Tablet)
                return dataTemplates["phoneCell"];

            return dataTemplates["tabletCell"];
        }
    }
}
