/*
 * Base view for controls that resolve services from an Autofac container and report property
 * changes. SetProperty writes a backing field only when the value differs, then OnPropertyChanged
 * raises both the inherited event and the hidden PropertyChanged event.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using Autofac;
using VellaTix.Sdk.Portable;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace VellaTix.Sdk.XF.Controls
{
    [XamlCompilation(XamlCompilationOptions.Skip)]
    public abstract class BaseControl : ContentView, IBaseControl
    {
        protected BaseControl()
        {
            // Copies the container Bootstrapper holds at construction time; the property is
            // get-only, so a later reassignment of Bootstrapper.AssignedContainer does not reach
            // this control.
            IocContainer = Bootstrapper.AssignedContainer;
        }

        protected BaseControl(IContainer xamlContainer)
        {
            IocContainer = xamlContainer;
        }

        public IContainer IocContainer { get; }

        /// <summary>
        /// Hides the inherited PropertyChanged event; OnPropertyChanged here raises both this
        /// event and the inherited one that bindings subscribe to through ContentView.
        /// </summary>
        public new event PropertyChangedEventHandler PropertyChanged;

        public T GetDependency<T>() where T : class
        {
            return IocContainer.Resolve<T>();
        }

        protected void OnPropertyChanged(string propertyName)
        {
            base.OnPropertyChanged(propertyName);
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        protected bool SetProperty<T>(
            ref T backingStore, T value,
            [CallerMemberName] string propertyName = "")
        {
            // Equal values return false without raising any event, so setting 5 over 5 is silent.
            if (EqualityComparer<T>.Default.Equals(backingStore, value))
                return false;

            backingStore = value;
            OnPropertyChanged(propertyName);
            return true;
        }
    }
}
