using System.Collections.Generic;
using System.Collections.ObjectModel;
using Autofac;
using VellaTix.Sdk.Portable.Infrastructure;
using Xamarin.Forms;

namespace VellaTix.Sdk.XF.Pages
{
    /// <summary>
    /// A tabbed page that also holds the toolbar items shown on the left of its bar.
    /// </summary>
    public class ExtendedTabbedPage : TabbedPage
    {
        public IList<ToolbarItem> LeftToolbarItems { get; } = new ObservableCollection<ToolbarItem>();

        protected T GetDependency<T>() => AppContainer.Container.Resolve<T>();
    }
}
