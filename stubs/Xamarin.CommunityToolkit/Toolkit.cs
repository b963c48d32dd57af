// Stand-in for Xamarin.CommunityToolkit: XCT.Init, AsyncCommand/AsyncCommand<T> and
// ListIsNotNullOrEmptyConverter (with the toolkit's XAML namespace).
using System;
using System.Collections;
using System.Globalization;
using System.Threading.Tasks;
using System.Windows.Input;
using Xamarin.Forms;

[assembly: XmlnsDefinition("http://xamarin.com/schemas/2020/toolkit", "Xamarin.CommunityToolkit.Converters")]

namespace Xamarin.CommunityToolkit.Helpers
{
    public static class XCT
    {
        /// <summary>Called so that the assembly is loaded; there is nothing else to set up.</summary>
        public static void Init()
        {
        }
    }
}

namespace Xamarin.CommunityToolkit.ObjectModel
{
    /// <summary>A command that runs an asynchronous action.</summary>
    public class AsyncCommand : ICommand
    {
        private readonly Func<Task> execute;

        public AsyncCommand(Func<Task> execute)
        {
            this.execute = execute ?? throw new ArgumentNullException(nameof(execute));
        }

        public event EventHandler CanExecuteChanged;

        public bool CanExecute(object parameter) => true;

        public Task ExecuteAsync() => execute();

        public async void Execute(object parameter) => await ExecuteAsync();
    }

    /// <summary>A command that runs an asynchronous action on its parameter.</summary>
    public class AsyncCommand<T> : ICommand
    {
        private readonly Func<T, Task> execute;

        public AsyncCommand(Func<T, Task> execute)
        {
            this.execute = execute ?? throw new ArgumentNullException(nameof(execute));
        }

        public event EventHandler CanExecuteChanged;

        public bool CanExecute(object parameter) => parameter == null ? default(T) == null : parameter is T;

        public Task ExecuteAsync(T parameter) => execute(parameter);

        public async void Execute(object parameter) => await ExecuteAsync((T)parameter);
    }
}

namespace Xamarin.CommunityToolkit.Converters
{
    /// <summary>True when the value is a list with at least one item.</summary>
    public class ListIsNotNullOrEmptyConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value is IEnumerable list)
            {
                var enumerator = list.GetEnumerator();
                try
                {
                    return enumerator.MoveNext();
                }
                finally
                {
                    (enumerator as IDisposable)?.Dispose();
                }
            }
            return false;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
            => throw new NotSupportedException();
    }
}

// Imported by the callers with no member used: the namespaces only.
namespace Xamarin.CommunityToolkit.Effects
{
    internal static class NamespaceMarker
    {
    }
}

namespace Xamarin.CommunityToolkit.Markup
{
    internal static class NamespaceMarker
    {
    }
}

namespace Xamarin.CommunityToolkit.Extensions
{
    internal static class NamespaceMarker
    {
    }
}

namespace Xamarin.CommunityToolkit.UI.Views
{
    internal static class NamespaceMarker
    {
    }
}

namespace Xamarin.CommunityToolkit.UI.Views.Options
{
    internal static class NamespaceMarker
    {
    }
}
