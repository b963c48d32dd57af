/*
 * Base for bindable models. It raises PropertyChanged with the caller's member name, so calling
 * OnPropertyChanged() inside a setter named Title reports Title. Nothing is raised when no handler
 * is attached.
 */
using System.ComponentModel;
using System.Runtime.CompilerServices;
using Dordenor.Modules.Mobile.Data;
using PropertyChanged;

namespace Dordenor.Sdk.Abstractions.Models
{
	public abstract class BaseModel : INotifyPropertyChanged
	{
		public event PropertyChangedEventHandler PropertyChanged;

		protected void OnPropertyChanged([CallerMemberName] string propertyName = null)
			=> PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
	}
}
