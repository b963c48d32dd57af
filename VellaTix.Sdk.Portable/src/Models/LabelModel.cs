/*
 * A bindable label and value pair. Each setter returns early when the new string equals the stored
 * one by case-sensitive ordinal comparison; otherwise it stores the value and raises
 * PropertyChanged through BaseModel.
 */
using VellaTix.Sdk.Abstractions.Models;

namespace VellaTix.Sdk.Portable.Models
{
    public class LabelModel : BaseModel
    {
        private string _label;
        private string _value;

        public string Label
        {
            get => _label;
            set
            {
                if (string.Equals(_label, value, System.StringComparison.Ordinal))
                {
                    return;
                }

                _label = value;
                OnPropertyChanged(nameof(Label));
            }
        }

        public string Value
        {
            get => _value;
            set
            {
                if (string.Equals(_value, value, System.StringComparison.Ordinal))
                {
                    return;
                }

                _value = value;
                OnPropertyChanged(nameof(Value));
            }
        }
    }
}
