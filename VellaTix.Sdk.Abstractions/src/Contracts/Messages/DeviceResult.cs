/*
 * Device record embedded in a Realm parent object, with a nested DeviceTypeResult for model and OS
 * details. GeneralDeviceType is persisted through a private int, and the public enum property only
 * casts that int back and forth.
 */
using System;

using Realms;

namespace VellaTix.Sdk.Abstractions.Contracts.Messages
{
    public class DeviceResult : EmbeddedObject
    {
        #region Properties

        public int Id { get; set; }
        public string Key { get; set; }
        public string Name { get; set; }
        public string Type { get; set; }
        public string ExternalId { get; set; }
        public DateTimeOffset CreateDate { get; set; }
        /// <summary>
        /// The getter casts the stored int, so any int, even one the enum does not define, comes
        /// back without error. The setter returns early on an equal value, so assigning the current
        /// value raises no change notification.
        /// </summary>
        public GeneralDeviceType GeneralDeviceType
        {
            get => (GeneralDeviceType)GeneralDeviceTypeRealmValue;
            set
            {
                if (GeneralDeviceType == value)
                {
                    return;
                }

                GeneralDeviceTypeRealmValue = (int)value;
                RaisePropertyChanged();
            }
        }
        private int GeneralDeviceTypeRealmValue { get; set; }
        public int? PlatformId { get; set; }
        public string PlatformCodename { get; set; }
        public DateTimeOffset? DateOfPossibleRemoval { get; set; }
        public DeviceTypeResult DeviceType { get; set; }
        #endregion
    }
}
