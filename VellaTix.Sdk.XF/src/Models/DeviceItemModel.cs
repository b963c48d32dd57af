using VellaTix.Sdk.Abstractions.Models;

namespace VellaTix.Sdk.XF.Models
{
    /// <summary>
    /// One registered device of the user's devices list; this device cannot be removed from its
    /// own list.
    /// </summary>
    public class DeviceItemModel : BaseModel
    {
        public string Key { get; set; }

        public string Name { get; set; }

        public bool IsOnline { get; set; }

        public string LocalIp { get; set; }

        public bool RemoveOptionEnabled { get; set; }
    }
}
