/*
 * Shows one icon glyph whose text is chosen by platform and which runs a bindable command when
 * tapped. Setting TextIos or TextAndroid copies the value for the running platform into
 * Label.Text, so Text is derived, and a value set on it directly is overwritten by the next change
 * of either property. The constructor attaches a tap recognizer bound to TapCommand and
 * TapCommandParameter. When the control gets its parent, that recognizer is dropped if no command
 * was given and the page declared a tap of its own.
 */
using System;
using System.Linq;
using System.Windows.Input;
using Xamarin.Forms;

namespace VellaTix.Sdk.XF.Controls
{
    /// <summary>
    /// A glyph of the icon font with a text per platform (TextAndroid, TextIos) and a tap command.
    /// </summary>
    public class IconFont : Label
    {
        public static readonly BindableProperty TextAndroidProperty = BindableProperty.Create(nameof(TextAndroid), typeof(string), typeof(IconFont), null, propertyChanged: OnPlatformTextChanged);
        public static readonly BindableProperty TextIosProperty = BindableProperty.Create(nameof(TextIos), typeof(string), typeof(IconFont), null, propertyChanged: OnPlatformTextChanged);
        public static readonly BindableProperty TapCommandProperty = BindableProperty.Create(nameof(TapCommand), typeof(ICommand), typeof(IconFont));
        public static readonly BindableProperty TapCommandParameterProperty = BindableProperty.Create(nameof(TapCommandParameter), typeof(object), typeof(IconFont));

        public string TextAndroid { get => (string)GetValue(TextAndroidProperty); set => SetValue(TextAndroidProperty, value); }
        public string TextIos { get => (string)GetValue(TextIosProperty); set => SetValue(TextIosProperty, value); }
        public ICommand TapCommand { get => (ICommand)GetValue(TapCommandProperty); set => SetValue(TapCommandProperty, value); }
        public object TapCommandParameter { get => (object)GetValue(TapCommandParameterProperty); set => SetValue(TapCommandParameterProperty, value); }

        /// <summary>
        /// Kept so OnParentSet can tell it apart from recognizers added in markup and remove
        /// exactly this one.
        /// </summary>
        private readonly TapGestureRecognizer tap;

        public IconFont()
        {
            tap = new TapGestureRecognizer();
            tap.SetBinding(TapGestureRecognizer.CommandProperty, new Binding(nameof(TapCommand), source: this));
            tap.SetBinding(TapGestureRecognizer.CommandParameterProperty, new Binding(nameof(TapCommandParameter), source: this));
            GestureRecognizers.Add(tap);
        }

        /// <summary>
        /// Placed in its layout: a tap the page declares in GestureRecognizers takes the place of
        /// the TapCommand tap when no TapCommand is given.
        /// </summary>
        protected override void OnParentSet()
        {
            base.OnParentSet();
            // Checked only once, when the parent is set. A TapCommand assigned later does not
            // bring back a recognizer removed here.
            if (TapCommand == null && GestureRecognizers.OfType<TapGestureRecognizer>().Any(t => t != tap))
                GestureRecognizers.Remove(tap);
        }

        private static void OnPlatformTextChanged(BindableObject bindable, object oldValue, object newValue)
        {
            var iconFont = (IconFont)bindable;
            // Every platform other than iOS takes TextAndroid. On iOS, setting only TextAndroid
            // still leaves Text as TextIos, which may be null.
            iconFont.Text = Device.RuntimePlatform == Device.iOS ? iconFont.TextIos : iconFont.TextAndroid;
        }
    }
}
