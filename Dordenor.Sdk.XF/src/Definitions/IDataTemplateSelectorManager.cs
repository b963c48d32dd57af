/*
 * Picks a keyed DataTemplate for an item and lists every template by key.
 */
namespace Dordenor.Sdk.XF.Definitions
{
    using System.Collections.Generic;
    using Xamarin.Forms;

    public interface IDataTemplateSelectorManager
    {
        (string Key, DataTemplate TemplateChoice) OnSelectKeyedTempalte(object item);

        IDictionary<string, DataTemplate> GetAllDataTemplates();
    }
}
