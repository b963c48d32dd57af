/*
 * Attaches to an Entry and forwards each text change to Command, with the new text as the
 * parameter.
 */
using System;
using System.Windows.Input;
using Xamarin.Forms;

namespace VellaTix.Sdk.XF.Behaviours
{
    /// <summary>
    /// Runs Command with the new text each time the entry text changes.
    /// </summary>
    public class EntryTextChangedToCommandBehavior : Behavior<Entry>
    {
        public static readonly BindableProperty CommandProperty = BindableProperty.Create(nameof(Command), typeof(ICommand), typeof(EntryTextChangedToCommandBehavior));

        public ICommand Command { get => (ICommand)GetValue(CommandProperty); set => SetValue(CommandProperty, value); }

        protected override void OnAttachedTo(Entry bindable)
        {
            base.OnAttachedTo(bindable);
            bindable.TextChanged += OnTextChanged;
        }

        protected override void OnDetachingFrom(Entry bindable)
        {
            // Unsubscribing on detach stops the entry from keeping this behavior alive and calling
            // it.
            bindable.TextChanged -= OnTextChanged;
            base.OnDetachingFrom(bindable);
        }

        private void OnTextChanged(object sender, TextChangedEventArgs e)
        {
            // A null Command or a false CanExecute drops that change; it is not retried on a later
            // change.
            if (Command?.CanExecute(e.NewTextValue) == true)
            {
                Command.Execute(e.NewTextValue);
            }
        }
    }
}
