/*
 * Replaces its own content with a View resolved from the Autofac container by an enum key. Setting
 * Key runs OnKeyPropertyChanged, which opens one child lifetime scope on first use and resolves
 * the keyed View into Content. ControlStyle is copied onto whatever Content holds at the moment it
 * is set. ControlDispose disposes that scope once.
 */
using Autofac;
using VellaTix.Sdk.Portable.Infrastructure;
using VellaTix.Sdk.XF.Controls;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace VellaTix.Sdk.XF.XamlInjector
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class XamlInjectorContainer : ContentView, IControlDisposable
    {
        public static readonly BindableProperty KeyProperty =
            BindableProperty.Create(nameof(Key), typeof(XamlInjectorKeys), typeof(XamlInjectorContainer),
                XamlInjectorKeys.Unknown,
                propertyChanged: OnKeyPropertyChanged);

        public XamlInjectorKeys Key
        {
            get => (XamlInjectorKeys)GetValue(KeyProperty);
            set
            {
                if (Key == value)
                {
                    return;
                }

                SetValue(KeyProperty, value);
                OnPropertyChanged();
            }
        }

        private Style controlStyle;

        public Style ControlStyle
        {
            get => controlStyle;
            set
            {
                if (Equals(controlStyle, value))
                {
                    return;
                }
                controlStyle = value;
                OnPropertyChanged();

                // Only the current Content receives the style, so a view resolved by a later key
                // change does not get it from this setter.
                Content.Style = value;
            }
        }

        public XamlInjectorContainer()
        {
            InitializeComponent();
        }

        static void OnKeyPropertyChanged(BindableObject bindable, object oldValue, object newValue)
        {
            // A key whose numeric value is 0 leaves the current content unchanged.
            if (!(bindable is XamlInjectorContainer control) || (int) control.Key == 0)
            {
               return;
            }

            // The scope is reused for later keys, so views resolved earlier stay owned by it until
            // disposal.
            if (control.scope is null)
                control.scope = AppContainer.Container.BeginLifetimeScope();

            View view = control.scope.ResolveKeyed<View>( control.Key);
            control.Content = view;
        }

        private bool disposed;
        private ILifetimeScope scope;

        public void ControlDispose()
        {
            ControlDispose(true);
        }

        protected virtual void ControlDispose(bool disposing)
        {
            // The disposed flag turns repeated calls into no-ops, so the scope is disposed at most
            // once.
            if (disposed)
            {
                return;
            }
            disposed = true;
            if (disposing)
            {
                scope?.Dispose();
            }
        }
    }
}
