/*
 * Extends the indicator selector with an hour cell for live asset items; other items fall through
 * to the base indicator cell.
 */
using VellaTix.Sdk.Abstractions.LiveData;
using VellaTix.Sdk.XF.Tiles.Models;
using VellaTix.Sdk.XF.Tiles.ViewCells;
using Xamarin.Forms;

namespace VellaTix.Sdk.XF.Tiles
{
    public class HourTemplateSelector : IndicatorTemplateSelector
    {
        public HourTemplateSelector()
        {
            // The idiom is fixed when the selector is built: a tablet gets the landscape hour cell
            // and any other idiom gets the portrait one, so later idiom changes are not picked up.
            dataTemplates["HourCell"] = Device.Idiom == TargetIdiom.Tablet ? new DataTemplate(typeof(TvGuideHourAssetLandscapeCell)) : new DataTemplate(typeof(TvGuideHourAssetCell));
        }
        protected override DataTemplate OnSelectTemplate(object item, BindableObject container) => OnSelectKeyedTemplate(item).Item2;

        public override (string Key, DataTemplate Value) OnSelectKeyedTemplate(object item)
        {
            if (item is AssetLiveData)
            {
                return ("HourCell", dataTemplates["HourCell"]);
            }

            return base.OnSelectKeyedTemplate(item);
        }
    }
}
