using System;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace VellaTix.Sdk.XF.Controls
{
    /// <summary>
    /// The day selector of the TV guide, in TextColor: Android's date picker bounded by the guide's
    /// first and last day (the view model's Model.DroidMinimumDate / DroidMaximumDate), showing
    /// Model.SelectedDateDroid; a day picked is handed to the view model's DatePickerDroidAcceptAction.
    /// </summary>
    public class VellaTixDatePicker : ContentView
    {
        public static readonly BindableProperty TextColorProperty = BindableProperty.Create(nameof(TextColor), typeof(Color), typeof(VellaTixDatePicker), Color.Default);
        public static readonly BindableProperty AcceptActionProperty = BindableProperty.Create(nameof(AcceptAction), typeof(Func<DateTime, Task>), typeof(VellaTixDatePicker));

        public VellaTixDatePicker()
        {
            var picker = new DatePicker();
            picker.SetBinding(DatePicker.MinimumDateProperty, "Model.DroidMinimumDate");
            picker.SetBinding(DatePicker.MaximumDateProperty, "Model.DroidMaximumDate");
            picker.SetBinding(DatePicker.DateProperty, "Model.SelectedDateDroid");
            picker.SetBinding(DatePicker.TextColorProperty, new Binding(nameof(TextColor), source: this));
            picker.DateSelected += async (sender, e) =>
            {
                // Only a day the user picks (in Android's dialog, while the picker has the focus) is handed on:
                // the bound day, and the picker keeping it within new bounds, change the date too.
                if (AcceptAction != null && e.NewDate != e.OldDate && picker.IsFocused)
                    await AcceptAction(e.NewDate);
            };
            SetBinding(AcceptActionProperty, new Binding("DatePickerDroidAcceptAction"));
            Content = picker;
        }

        public Color TextColor { get => (Color)GetValue(TextColorProperty); set => SetValue(TextColorProperty, value); }

        public Func<DateTime, Task> AcceptAction { get => (Func<DateTime, Task>)GetValue(AcceptActionProperty); set => SetValue(AcceptActionProperty, value); }
    }
}
