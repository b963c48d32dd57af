/*
 * Embedded Realm object that holds a device's model, operating system and OS version as plain
 * strings.
 */
using Realms;

namespace VellaTix.Sdk.Abstractions.Contracts.Messages
{
    public class DeviceTypeResult : EmbeddedObject
    {
        #region Properties

        public string Model { get; set; }
        public string OperatingSystem { get; set; }
        public string VersionOs { get; set; }
        #endregion
    }
}
