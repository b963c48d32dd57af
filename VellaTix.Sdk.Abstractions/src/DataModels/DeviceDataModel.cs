/*
 * Describes one registered device: its numeric id, external id and key, name, operating system and
 * its version, general device type, and when it was created.
 */
using System;
using VellaTix.Sdk.Abstractions.Contracts.Messages;

namespace VellaTix.Sdk.Abstractions.DataModels
{
    /// <summary>
    /// A device registered to the account.
    /// </summary>
    public class DeviceDataModel
    {
        public int Id { get; set; }
        public string ExternalId { get; set; }
        public string Key { get; set; }
        public string Name { get; set; }
        public string OperatingSystem { get; set; }
        public string VersionOs { get; set; }
        public GeneralDeviceType DeviceType { get; set; }
        public DateTimeOffset CreateDate { get; set; }
    }
}
