/*
 * Selects between the recordings collection cell and the quota cell, and defaults to the
 * collection cell for any item that isn't a quota tile model, including null.
 */
using System.Collections.Generic;

using VellaTix.Sdk.Abstractions.Infrastructure;
using VellaTix.Sdk.XF.Definitions;
using VellaTix.Sdk.XF.Tiles.Models;
using VellaTix.Sdk.XF.Tiles.RealmViewCells;
using VellaTix.Sdk.XF.Tiles.ViewCells;

using Xamarin.Forms;

namespace VellaTix.Sdk.XF.Tiles
{
    public class RecordingsTemplateSelector : DataTemplateSelector, IDataTemplateSelectorManager
    {
        private readonly Dictionary<string, DataTemplate> dataTemplates = new Dictionary<string, DataTemplate>
        {
            ["Recordings"] = new DataTemplate(typeof(RecordingCollectionCell)),
            ["RecordingsQuota"] = new DataTemplate(typeof(RecordingQuotaCell))
        };

        protected override DataTemplate OnSelectTemplate(object item, BindableObject container) => OnSelectKeyedTemplate(item).Item2;

        public (string Key, DataTemplate Value) OnSelectKeyedTemplate(object item)
        {
            var key = "Recordings";

            if (item is RecordingQuotaTileModel _)
            {
                key = "RecordingsQuota";
            }

            // Both possible keys are in the table, so this branch is reached only if the
            // dictionary has been changed, for instance through the instance that
            // GetAllDataTemplates returns. On a miss, the key is returned with a null template.
            if (!dataTemplates.TryGetValue(key, out var datatemplate))
            {
                Logger.Break("This shouldn't happen!");
            }

            return (key, datatemplate);
        }

        public IDictionary<string, DataTemplate> GetAllDataTemplates() => dataTemplates;
    }
}
