using System.Collections.Generic;
using System.Windows.Input;
using VellaTix.Sdk.Abstractions.Models;

namespace VellaTix.Sdk.XF.Models
{
    /// <summary>
    /// The system page: what the app knows about itself and the device, as label/value rows,
    /// and whether the diagnostic buttons (clear cache, send report) are shown.
    /// </summary>
    public class SystemModel : BaseModel
    {
        public List<SystemItemModel> Items { get; set; } = new List<SystemItemModel>();

        public bool IsDebugModeEnabled { get; set; }
    }

    /// <summary>
    /// One row of the system page; tapping it runs ItemCommand (if any).
    /// </summary>
    public class SystemItemModel : BaseModel
    {
        public string Label { get; set; }

        public string Value { get; set; }

        public ICommand ItemCommand { get; set; }
    }
}
