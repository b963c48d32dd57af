/*
 * An Entry that forwards each new text to TextChangedCommand. It also carries an info text and a
 * flag for the iOS border.
 */
using System;
using System.Windows.Input;
using Xamarin.Forms;

namespace VellaTix.Sdk.XF.Controls
{
    /// <summary>
    /// An entry that runs a command on each text change, can hide its iOS border and shows an info
    /// text.
    /// </summary>
    public class CustomEntry : Entry
    {
        /// <summary>
        /// Defaults to true, so the iOS border stays shown unless it is turned off.
        /// </summary>
        public static readonly BindableProperty IsIosBorderVisibleProperty = BindableProperty.Create(nameof(IsIosBorderVisible), typeof(bool), typeof(CustomEntry), true);
        public static readonly BindableProperty TextChangedCommandProperty = BindableProperty.Create(nameof(TextChangedCommand), typeof(ICommand), typeof(CustomEntry));
        public static readonly BindableProperty InfoTextProperty = BindableProperty.Create(nameof(InfoText), typeof(string), typeof(CustomEntry));

        public bool IsIosBorderVisible { get => (bool)GetValue(IsIosBorderVisibleProperty); set => SetValue(IsIosBorderVisibleProperty, value); }
        public ICommand TextChangedCommand { get => (ICommand)GetValue(TextChangedCommandProperty); set => SetValue(TextChangedCommandProperty, value); }
        public string InfoText { get => (string)GetValue(InfoTextProperty); set => SetValue(InfoTextProperty, value); }

        public CustomEntry()
        {
            // Each change sends the new text as the parameter, first to CanExecute and then to
            // Execute. A null command, or one whose CanExecute returns false, is skipped because
            // the comparison with true fails.
            TextChanged += (sender, e) =>
            {
                if (TextChangedCommand?.CanExecute(e.NewTextValue) == true)
                {
                    TextChangedCommand.Execute(e.NewTextValue);
                }
            };
        }
    }
}
