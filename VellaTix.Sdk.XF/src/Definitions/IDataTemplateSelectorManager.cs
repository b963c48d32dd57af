/*
 * Picks a DataTemplate for an item and returns it with its string key. It also lists every keyed
 * template as a dictionary.
 */
using System.Collections.Generic;
using Xamarin.Forms;

namespace VellaTix.Sdk.XF.Definitions
{
    public interface IDataTemplateSelectorManager
    {
        (string Key, DataTemplate Value) OnSelectKeyedTemplate(object item);
        IDictionary<string, DataTemplate> GetAllDataTemplates();
    }
}
