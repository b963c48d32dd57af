using System.ComponentModel;
using System.Runtime.CompilerServices;
using PropertyChanged;

namespace VellaTix.Sdk.Abstractions.Models
{
    [AddINotifyPropertyChangedInterface]
    public abstract class BaseModel : INotifyPropertyChanged
    {
        /// <summary>
        /// Declared once here so the woven setters in every subclass raise this one event.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;
    }
}
