using System.Linq;
using VellaTix.Sdk.Abstractions.Contracts.Messages;
using VellaTix.Sdk.Abstractions.Data;
using VellaTix.Sdk.Abstractions.Models;

namespace VellaTix.Sdk.XF.Models
{
    /// <summary>
    /// The language page: the languages the operator offers (setting "VellaTix.General.Languages")
    /// as rows, the first being "automatic" (the device's language).
    /// </summary>
    public class LanguageChangeModel : BaseModel
    {
        public VellaTixLanguageConfiguration TalladexLanguageConfiguration { get; set; }

        public ThreadSafeObservableCollection<LanguageChangeItem> LanguagesList { get; set; }

        public int SelectedIndex => LanguagesList?.FirstOrDefault(item => item.IsSelected)?.Index ?? -1;
    }

    /// <summary>
    /// One row of the language page; Codename null is the automatic choice.
    /// </summary>
    public class LanguageChangeItem : BaseModel
    {
        public int Index { get; set; }

        public string Name { get; set; }

        public string Codename { get; set; }

        public bool IsSelected { get; set; }
    }
}
