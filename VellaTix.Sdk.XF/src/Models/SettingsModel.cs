using VellaTix.Sdk.Abstractions.Data;
using VellaTix.Sdk.Abstractions.Models;
using VellaTix.Sdk.XF.Tiles.Models;

namespace VellaTix.Sdk.XF.Models
{
    /// <summary>
    /// The rows of the settings page.
    /// </summary>
    public class SettingsModel : BaseModel
    {
        public ThreadSafeObservableCollection<SettingsCellModel> SettingsItems { get; set; } = new ThreadSafeObservableCollection<SettingsCellModel>();
    }
}
