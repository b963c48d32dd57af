/*
 * Single-template selector for chapters: every item, whatever its type and even null, maps to the
 * one chapter cell.
 */
using VellaTix.Sdk.XF.Tiles.ViewCells;
using System.Collections.Generic;
using VellaTix.Sdk.Abstractions.LiveData;
using VellaTix.Sdk.XF.Definitions;
using VellaTix.Sdk.XF.Tiles.Models;
using Xamarin.Forms;

namespace VellaTix.Sdk.XF.Tiles
{
    public class ChapterTemplateSelector:DataTemplateSelector, IDataTemplateSelectorManager
    {
        readonly IDictionary<string, DataTemplate> dataTemplates = new Dictionary<string, DataTemplate>
        {
            ["ChapterCell"] = new DataTemplate(typeof(ChapterCell)),
        };

        protected override DataTemplate OnSelectTemplate(object item, BindableObject container) => OnSelectKeyedTemplate(item).Item2;

        /// <summary>
        /// Returns the key along with the template so that IDataTemplateSelectorManager callers can
        /// see which entry was chosen; OnSelectTemplate keeps only the template part.
        /// </summary>
        public (string Key, DataTemplate Value) OnSelectKeyedTemplate(object item)
        {
            return ("ChapterCell", dataTemplates["ChapterCell"]);
        }

        /// <summary>
        /// Hands out the selector's own dictionary, not a copy.
        /// </summary>
        public IDictionary<string, DataTemplate> GetAllDataTemplates() => dataTemplates;
    }
}
