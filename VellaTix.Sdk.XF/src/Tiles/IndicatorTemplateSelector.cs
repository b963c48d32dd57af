/*
 * Base selector that maps every item to the indicator cell and keeps its templates in a protected
 * table, which subclasses extend in their constructors.
 */
using System.Collections.Generic;
using VellaTix.Sdk.XF.Definitions;
using VellaTix.Sdk.XF.Tiles.ViewCells;
using Xamarin.Forms;

namespace VellaTix.Sdk.XF.Tiles
{
    public class IndicatorTemplateSelector : DataTemplateSelector, IDataTemplateSelectorManager
    {
        protected readonly IDictionary<string, DataTemplate> dataTemplates = new Dictionary<string, DataTemplate>
        {
            ["IndicatorCell"] = new DataTemplate(typeof(IndicatorCell)),
        };

        protected override DataTemplate OnSelectTemplate(object item, BindableObject container) => OnSelectKeyedTemplate(item).Item2;

        /// <summary>
        /// Virtual so that derived selectors can claim their own item types first and call this as
        /// the fallback.
        /// </summary>
        public virtual (string Key, DataTemplate Value) OnSelectKeyedTemplate(object item)
        {
            return ("IndicatorCell", dataTemplates["IndicatorCell"]);
        }

        public IDictionary<string, DataTemplate> GetAllDataTemplates() => dataTemplates;
    }
}
