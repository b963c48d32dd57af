/*
 * Meets the selector interface without choosing anything. OnSelectKeyedTemplate returns (null,
 * null) for every item, so OnSelectTemplate returns a null template. GetAllDataTemplates returns
 * the same dictionary instance on each call; it is created empty and this class never fills it.
 */
using System;
using System.Collections.Generic;
using VellaTix.Sdk.XF.Definitions;
using Xamarin.Forms;

namespace VellaTix.Sdk.XF.Tiles
{
    public class TileDataTemplateSelector : DataTemplateSelector, IDataTemplateSelectorManager
    {
        private readonly IDictionary<string, DataTemplate> dataTemplates = new Dictionary<string, DataTemplate>();
        public TileDataTemplateSelector()
        {}

        protected override DataTemplate OnSelectTemplate(object item, BindableObject container) => OnSelectKeyedTemplate(item).Item2;

        public (string, DataTemplate) OnSelectKeyedTemplate(Object item)
        {
            return (null, null);
        }

        public IDictionary<string, DataTemplate> GetAllDataTemplates() => dataTemplates;
    }
}
