/*
 * Carries the message type and the floating flag as bindable properties on a ContentView; it sets
 * no content of its own, and IsFloating starts false.
 */
using Xamarin.Forms;

namespace VellaTix.Sdk.XF.Controls
{
    /// <summary>
    /// Shows the player message of MessageType, in its floating form when IsFloating.
    /// </summary>
    public class PlayerMessageSelector : ContentView
    {
        /// <summary>
        /// MessageType has no default, so it starts null.
        /// </summary>
        public static readonly BindableProperty MessageTypeProperty = BindableProperty.Create(nameof(MessageType), typeof(string), typeof(PlayerMessageSelector));
        public static readonly BindableProperty IsFloatingProperty = BindableProperty.Create(nameof(IsFloating), typeof(bool), typeof(PlayerMessageSelector), false);

        public string MessageType { get => (string)GetValue(MessageTypeProperty); set => SetValue(MessageTypeProperty, value); }
        public bool IsFloating { get => (bool)GetValue(IsFloatingProperty); set => SetValue(IsFloatingProperty, value); }
    }
}
