/*
 * Finds the event named EventName on the attached view through reflection, hooks a handler built
 * from OnEvent to it, and runs Command with the event arguments. The behavior copies the view's
 * binding context so that Command can bind to the page's view model. EventName must be set before
 * the behavior is attached, and a name the view does not have hooks nothing.
 */
using System;
using System.Reflection;
using System.Windows.Input;
using Xamarin.Forms;

namespace VellaTix.Sdk.XF.Behaviours
{
    /// <summary>
    /// Runs Command when the view raises the event named EventName.
    /// </summary>
    public class EventToCommandBehavior : Behavior<View>
    {
        public static readonly BindableProperty EventNameProperty = BindableProperty.Create(nameof(EventName), typeof(string), typeof(EventToCommandBehavior));
        public static readonly BindableProperty CommandProperty = BindableProperty.Create(nameof(Command), typeof(ICommand), typeof(EventToCommandBehavior));

        public string EventName { get => (string)GetValue(EventNameProperty); set => SetValue(EventNameProperty, value); }
        public ICommand Command { get => (ICommand)GetValue(CommandProperty); set => SetValue(CommandProperty, value); }

        private View view;
        private EventInfo eventInfo;
        private Delegate handler;

        protected override void OnAttachedTo(View bindable)
        {
            base.OnAttachedTo(bindable);
            view = bindable;
            // Behaviors do not inherit the view's binding context, so it is copied now and again
            // on each change.
            BindingContext = bindable.BindingContext;
            bindable.BindingContextChanged += OnViewBindingContextChanged;
            eventInfo = bindable.GetType().GetRuntimeEvent(EventName);
            if (eventInfo != null)
            {
                var method = typeof(EventToCommandBehavior).GetTypeInfo().GetDeclaredMethod(nameof(OnEvent));
                // OnEvent takes object parameters, so one method can bind to event handler types
                // whose arguments are reference types.
                handler = method.CreateDelegate(eventInfo.EventHandlerType, this);
                eventInfo.AddEventHandler(bindable, handler);
            }
        }

        protected override void OnDetachingFrom(View bindable)
        {
            if (eventInfo != null && handler != null)
            {
                // The handler is removed with the same delegate it was added with; otherwise the
                // view would keep calling this behavior.
                eventInfo.RemoveEventHandler(bindable, handler);
            }
            bindable.BindingContextChanged -= OnViewBindingContextChanged;
            view = null;
            base.OnDetachingFrom(bindable);
        }

        private void OnViewBindingContextChanged(object sender, EventArgs e) => BindingContext = view?.BindingContext;

        private void OnEvent(object sender, object eventArgs)
        {
            // A null Command or a false CanExecute ignores the event.
            if (Command?.CanExecute(eventArgs) == true)
            {
                Command.Execute(eventArgs);
            }
        }
    }
}
