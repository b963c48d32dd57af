using System.Collections.Generic;
using System;
using System.Linq;
using Autofac;
using VellaTix.Sdk.Abstractions.Commands;
using VellaTix.Sdk.Portable.Infrastructure;
using VellaTix.Sdk.XF.Pages;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace VellaTix.Sdk.XF.MarkupExtensions
{
    /// <summary>
    /// Binds a command by its name (Path), made by the command factory in the scope of the page
    /// the target sits on (or the app's scope when no page is among the target's parents).
    /// </summary>
    [ContentProperty(nameof(Path))]
    public class CommandBindingExtension : IMarkupExtension<BindingBase>
    {
        public string Path { get; set; }

        public BindingBase ProvideValue(IServiceProvider serviceProvider)
        {
            var valueTarget = serviceProvider?.GetService(typeof(IProvideValueTarget)) as IProvideValueTarget;
            // IProvideParentValues is internal to Xamarin.Forms: its ParentObjects is read through reflection.
            var parents = valueTarget?.GetType().GetInterface("Xamarin.Forms.Xaml.IProvideParentValues")?.GetProperty("ParentObjects")?.GetValue(valueTarget) as IEnumerable<object> ?? Enumerable.Empty<object>();
            var page = parents.OfType<IContentPage>().FirstOrDefault();
            ILifetimeScope scope = page?.PageActions?.Scope ?? AppContainer.Container;

            var command = scope.Resolve<ICommandFactory>().GetCommand(Path, scope);
            return new Binding(".", source: command);
        }

        object IMarkupExtension.ProvideValue(IServiceProvider serviceProvider) => ProvideValue(serviceProvider);
    }
}
