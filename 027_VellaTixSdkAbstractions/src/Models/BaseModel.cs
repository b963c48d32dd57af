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

        protected void RaisePropertyChanged([CallerMemberName] string propertyName = null)
            => PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));

        protected void NotifyPropertyChanged(PropertyChangedEventArgs args)
            => PropertyChanged?.Invoke(this, args);
    }
}
