/*
 * Declares the bindable properties of SubheaderControl with that type as owner, so its XAML half
 * and pages using it can bind them by name. All of them are plain storage with no change callback,
 * so their effect depends entirely on what the XAML binds to them.
 */
using System.Windows.Input;
using Xamarin.Forms;

namespace VellaTix.Sdk.XF.Controls
{
    /// <summary>
    /// The bindable properties SubheaderControl.XF.xaml shows: title text and style, the optional
    /// arrow, top and bottom separators, paddings, and the command run on tap.
    /// </summary>
    public partial class SubheaderControl
    {
        /// <summary>
        /// Text has no default, so it starts null.
        /// </summary>
        public static readonly BindableProperty TextProperty = BindableProperty.Create(nameof(Text), typeof(string), typeof(SubheaderControl));
        public static readonly BindableProperty HeaderStyleProperty = BindableProperty.Create(nameof(HeaderStyle), typeof(Style), typeof(SubheaderControl));
        /// <summary>
        /// The arrow and both separators are hidden by default and appear only when the page sets
        /// these flags to true.
        /// </summary>
        public static readonly BindableProperty IsArrowVisibleProperty = BindableProperty.Create(nameof(IsArrowVisible), typeof(bool), typeof(SubheaderControl), false);
        public static readonly BindableProperty IsTopBorderVisibleProperty = BindableProperty.Create(nameof(IsTopBorderVisible), typeof(bool), typeof(SubheaderControl), false);
        public static readonly BindableProperty IsBottomBorderVisibleProperty = BindableProperty.Create(nameof(IsBottomBorderVisible), typeof(bool), typeof(SubheaderControl), false);
        /// <summary>
        /// Both thicknesses default to zero on every side.
        /// </summary>
        public static readonly BindableProperty SeparatorMarginProperty = BindableProperty.Create(nameof(SeparatorMargin), typeof(Thickness), typeof(SubheaderControl), default(Thickness));
        public static readonly BindableProperty SubheaderPaddingProperty = BindableProperty.Create(nameof(SubheaderPadding), typeof(Thickness), typeof(SubheaderControl), default(Thickness));
        /// <summary>
        /// Neither the command nor its parameter has a default, so both start null.
        /// </summary>
        public static readonly BindableProperty TapCommandProperty = BindableProperty.Create(nameof(TapCommand), typeof(ICommand), typeof(SubheaderControl));
        public static readonly BindableProperty TapCommandParameterProperty = BindableProperty.Create(nameof(TapCommandParameter), typeof(object), typeof(SubheaderControl));

        /// <summary>
        /// Bindings and XAML set values through SetValue rather than through these wrappers, so
        /// logic added to a setter here would not run for bound values.
        /// </summary>
        public string Text { get => (string)GetValue(TextProperty); set => SetValue(TextProperty, value); }
        public Style HeaderStyle { get => (Style)GetValue(HeaderStyleProperty); set => SetValue(HeaderStyleProperty, value); }
        public bool IsArrowVisible { get => (bool)GetValue(IsArrowVisibleProperty); set => SetValue(IsArrowVisibleProperty, value); }
        public bool IsTopBorderVisible { get => (bool)GetValue(IsTopBorderVisibleProperty); set => SetValue(IsTopBorderVisibleProperty, value); }
        public bool IsBottomBorderVisible { get => (bool)GetValue(IsBottomBorderVisibleProperty); set => SetValue(IsBottomBorderVisibleProperty, value); }
        public Thickness SeparatorMargin { get => (Thickness)GetValue(SeparatorMarginProperty); set => SetValue(SeparatorMarginProperty, value); }
        public Thickness SubheaderPadding { get => (Thickness)GetValue(SubheaderPaddingProperty); set => SetValue(SubheaderPaddingProperty, value); }
        public ICommand TapCommand { get => (ICommand)GetValue(TapCommandProperty); set => SetValue(TapCommandProperty, value); }
        public object TapCommandParameter { get => GetValue(TapCommandParameterProperty); set => SetValue(TapCommandParameterProperty, value); }
    }
}
