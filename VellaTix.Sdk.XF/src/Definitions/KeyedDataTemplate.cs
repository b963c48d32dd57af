/*
 * Pairs a string key with a DataTemplate so a template can be carried together with its key; both
 * properties stay settable.
 */
using Xamarin.Forms;

namespace VellaTix.Sdk.XF.Definitions
{
    public class KeyedDataTemplate
    {
        public KeyedDataTemplate(string key, DataTemplate dataTemplate)
        {
            Key = key;
            DataTemplate = dataTemplate;
        }

        public string Key { set; get; }

        public DataTemplate DataTemplate { set; get; }
    }
}
