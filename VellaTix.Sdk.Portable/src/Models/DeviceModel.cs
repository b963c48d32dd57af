/*
 * A device record whose ten properties each store a value in their own backing field and then call
 * the base class's NotifyPropertyChanged. Each setter compares the incoming value with the stored
 * one first and returns early when they match, so assigning an unchanged value raises no
 * notification. String properties compare with ordinal rules and Id compares as an integer. The
 * properties share no state with each other and can be set in any order.
 */
using System;
using VellaTix.Sdk.Abstractions.Models;

namespace VellaTix.Sdk.Portable.Models
{
    public class DeviceModel : BaseModel
    {
        /// <summary>
        /// Backing fields are only written through the matching setters, which keeps every change
        /// paired with a notification.
        /// </summary>
        private string _deviceDescription;
        private string _deviceType;
        private string _externalId;
        private int _id;
        private string _key;
        private string _name;
        private string _type;
        private string _operatingSystem;
        private string _versionOs;
        private string _registrationDate;

        public string DeviceDescription
        {
            get => _deviceDescription;
            set
            {
                // Ordinal comparison is case-sensitive, so "abc" replacing "ABC" counts as a
                // change and notifies. Two nulls are equal and return early, but null replaced by
                // "" differs and notifies.
                if (string.Equals(_deviceDescription, value, StringComparison.Ordinal)) return;

                _deviceDescription = value;
                NotifyPropertyChanged();
            }
        }

        public string DeviceType
        {
            get => _deviceType;
            set
            {
                if (string.Equals(_deviceType, value, StringComparison.Ordinal)) return;

                _deviceType = value;
                NotifyPropertyChanged();
            }
        }

        public string ExternalId
        {
            get => _externalId;
            set
            {
                if (string.Equals(_externalId, value, StringComparison.Ordinal)) return;

                _externalId = value;
                NotifyPropertyChanged();
            }
        }

        public int Id
        {
            get => _id;
            set
            {
                // Plain integer equality, so setting 0 on a new instance, whose field starts at 0,
                // raises no notification.
                if (_id == value) return;

                _id = value;
                NotifyPropertyChanged();
            }
        }

        public string Key
        {
            get => _key;
            set
            {
                if (string.Equals(_key, value, StringComparison.Ordinal)) return;

                _key = value;
                NotifyPropertyChanged();
            }
        }

        public string Name
        {
            get => _name;
            set
            {
                if (string.Equals(_name, value, StringComparison.Ordinal)) return;

                _name = value;
                NotifyPropertyChanged();
            }
        }

        public string Type
        {
            get => _type;
            set
            {
                if (string.Equals(_type, value, StringComparison.Ordinal)) return;

                _type = value;
                NotifyPropertyChanged();
            }
        }

        public string OperatingSystem
        {
            get => _operatingSystem;
            set
            {
                if (string.Equals(_operatingSystem, value, StringComparison.Ordinal)) return;

                _operatingSystem = value;
                NotifyPropertyChanged();
            }
        }

        public string VersionOs
        {
            get => _versionOs;
            set
            {
                if (string.Equals(_versionOs, value, StringComparison.Ordinal)) return;

                _versionOs = value;
                NotifyPropertyChanged();
            }
        }

        /// <summary>
        /// The date is kept as text and compared ordinally, so two different spellings of the same
        /// date count as a change.
        /// </summary>
        public string RegistrationDate
        {
            get => _registrationDate;
            set
            {
                if (string.Equals(_registrationDate, value, StringComparison.Ordinal)) return;

                _registrationDate = value;
                NotifyPropertyChanged();
            }
        }
    }
}
