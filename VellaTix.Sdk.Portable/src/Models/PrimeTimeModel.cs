/*
 * Bindable prime-time entry with an hour, a name and a type. Each setter returns early on an equal
 * value and otherwise raises a change notification.
 */
using VellaTix.Sdk.Abstractions.LiveData;
using VellaTix.Sdk.Abstractions.Models;

namespace VellaTix.Sdk.Portable.Models
{
    public class PrimeTimeModel : BaseModel
    {
        private HourMinuteModel _hour;
        public HourMinuteModel Hour
        {
            get => _hour;
            set
            {
                if (_hour == value)
                {
                    return;
                }
                _hour = value;
                SetPropertyChanged(nameof(Hour));
            }
        }
        /// <summary>
        /// Name starts as an empty string, not null.
        /// </summary>
        private string _name = string.Empty;
        public string Name
        {
            get => _name;
            set
            {
                // Two-argument string.Equals is ordinal and treats two nulls as equal.
                if (string.Equals(_name, value)) return;
                _name = value;
                SetPropertyChanged(nameof(Name));
            }
        }
        private PrimeTimeType _type;
        public PrimeTimeType Type
        {
            get => _type;
            set
            {
                if (_type == value)
                {
                    return;
                }
                _type = value;
                SetPropertyChanged(nameof(Type));
            }
        }
    }
}
