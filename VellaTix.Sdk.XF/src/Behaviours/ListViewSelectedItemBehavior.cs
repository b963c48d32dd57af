/*
 * Turns a ListView selection into a Command call and then clears the selection, so the same row
 * can be selected again. The binding context is copied from the list view so that Command and
 * Converter can bind to its view model.
 */
using System;
using System.Globalization;
using System.Windows.Input;
using Xamarin.Forms;

namespace VellaTix.Sdk.XF.Behaviours
{
    /// <summary>
    /// Runs Command with the selected item (through Converter when set) and clears the selection.
    /// </summary>
    public class ListViewSelectedItemBehavior : Behavior<ListView>
    {
        public static readonly BindableProperty CommandProperty = BindableProperty.Create(nameof(Command), typeof(ICommand), typeof(ListViewSelectedItemBehavior));
        public static readonly BindableProperty ConverterProperty = BindableProperty.Create(nameof(Converter), typeof(IValueConverter), typeof(ListViewSelectedItemBehavior));

        public ICommand Command { get => (ICommand)GetValue(CommandProperty); set => SetValue(CommandProperty, value); }
        public IValueConverter Converter { get => (IValueConverter)GetValue(ConverterProperty); set => SetValue(ConverterProperty, value); }

        private ListView listView;

        protected override void OnAttachedTo(ListView bindable)
        {
            base.OnAttachedTo(bindable);
            listView = bindable;
            // Copied now and on every change, since a behavior does not get the list view's
            // binding context by itself.
            BindingContext = bindable.BindingContext;
            bindable.BindingContextChanged += OnListViewBindingContextChanged;
            bindable.ItemSelected += OnItemSelected;
        }

        protected override void OnDetachingFrom(ListView bindable)
        {
            bindable.ItemSelected -= OnItemSelected;
            bindable.BindingContextChanged -= OnListViewBindingContextChanged;
            listView = null;
            base.OnDetachingFrom(bindable);
        }

        private void OnListViewBindingContextChanged(object sender, EventArgs e) => BindingContext = listView?.BindingContext;

        private void OnItemSelected(object sender, SelectedItemChangedEventArgs e)
        {
            // Clearing the selection raises ItemSelected again with null, and this guard ignores
            // that call.
            if (e.SelectedItem == null)
            {
                return;
            }
            // The converter receives the whole event arguments rather than the item; without a
            // converter the selected item is passed.
            var parameter = Converter != null ? Converter.Convert(e, typeof(object), null, CultureInfo.CurrentUICulture) : e.SelectedItem;
            // The selection is cleared even when the command cannot run.
            if (Command?.CanExecute(parameter) == true)
            {
                Command.Execute(parameter);
            }
            ((ListView)sender).SelectedItem = null;
        }
    }
}
