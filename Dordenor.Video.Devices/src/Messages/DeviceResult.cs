/*
 * Device data returned to callers, with a nested DeviceTypeResult holding model and operating
 * system details.
 */
using System;
using System.Collections.Generic;

namespace Dordenor.Video.Devices.Messages
{
    public class DeviceResult
    {
        /// <summary>
        /// Attributes starts as an empty dictionary, so it is non-null on a new instance unless a
        /// caller later assigns null.
        /// </summary>
        public DeviceResult()
        {
            Attributes = new Dictionary<string, object>();
        }

        public int Id { get; set; }
        public string Key { get; set; }
        public string Name { get; set; }
        public string Type { get; set; }
        public string ExternalId { get; set; }
        public DateTimeOffset CreateDate { get; set; }
        public GeneralDeviceType GeneralDeviceType { get; set; }
        public int? PlatformId { get; set; }
        public string PlatformCodename { get; set; }
        /// <summary>
        /// Nullable, so a device can carry no removal date.
        /// </summary>
        public DateTimeOffset? DateOfPossibleRemoval { get; set; }
        public Dictionary<string, object> Attributes { get; set; }
        /// <summary>
        /// The constructor does not create this, so it stays null until assigned.
        /// </summary>
        public DeviceTypeResult DeviceType { get; set; }
    }

    /// <summary>
    /// Holds only model, operating system and its version, all as strings.
    /// </summary>
    public class DeviceTypeResult
    {
        public string Model { get; set; }
        public string OperatingSystem { get; set; }
        public string VersionOs { get; set; }
    }
}
