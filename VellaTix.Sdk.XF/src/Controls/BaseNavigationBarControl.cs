/*
 * A Grid that holds only bindable values for a bar's left button, title and right button. The
 * class adds no children and reacts to no property change, so whatever lays out the bar binds to
 * these properties to get its commands, texts, visibility and enabled state.
 */
using System;
using System.Windows.Input;
using Xamarin.Forms;

namespace VellaTix.Sdk.XF.Controls
{
    /// <summary>
    /// The bar of a modal page: a left button, a title and a right button, each set by these
    /// properties.
    /// </summary>
    public class BaseNavigationBarControl : Grid
    {
        /// <summary>
        /// Stays null until a command is bound or set, because no default is given.
        /// </summary>
        public static readonly BindableProperty CommandLeftButtonProperty = BindableProperty.Create(nameof(CommandLeftButton), typeof(ICommand), typeof(BaseNavigationBarControl));
        public static readonly BindableProperty TextLeftButtonProperty = BindableProperty.Create(nameof(TextLeftButton), typeof(string), typeof(BaseNavigationBarControl));
        /// <summary>
        /// Defaults to true, so the left button counts as visible unless it is turned off. The
        /// right button's visibility and enabled state also default to true.
        /// </summary>
        public static readonly BindableProperty IsVisibleLeftButtonProperty = BindableProperty.Create(nameof(IsVisibleLeftButton), typeof(bool), typeof(BaseNavigationBarControl), true);
        public static readonly BindableProperty TextTitleProperty = BindableProperty.Create(nameof(TextTitle), typeof(string), typeof(BaseNavigationBarControl));
        public static readonly BindableProperty CommandRightButtonProperty = BindableProperty.Create(nameof(CommandRightButton), typeof(ICommand), typeof(BaseNavigationBarControl));
        public static readonly BindableProperty TextRightButtonProperty = BindableProperty.Create(nameof(TextRightButton), typeof(string), typeof(BaseNavigationBarControl));
        public static readonly BindableProperty IsVisibleRightButtonProperty = BindableProperty.Create(nameof(IsVisibleRightButton), typeof(bool), typeof(BaseNavigationBarControl), true);
        public static readonly BindableProperty IsEnabledRightButtonProperty = BindableProperty.Create(nameof(IsEnabledRightButton), typeof(bool), typeof(BaseNavigationBarControl), true);

        /// <summary>
        /// Each wrapper only reads or writes its BindableProperty, so a binding, a style and code
        /// all see the same stored value. The cast assumes the stored value has the declared type,
        /// or is null for reference types.
        /// </summary>
        public ICommand CommandLeftButton { get => (ICommand)GetValue(CommandLeftButtonProperty); set => SetValue(CommandLeftButtonProperty, value); }
        public string TextLeftButton { get => (string)GetValue(TextLeftButtonProperty); set => SetValue(TextLeftButtonProperty, value); }
        public bool IsVisibleLeftButton { get => (bool)GetValue(IsVisibleLeftButtonProperty); set => SetValue(IsVisibleLeftButtonProperty, value); }
        public string TextTitle { get => (string)GetValue(TextTitleProperty); set => SetValue(TextTitleProperty, value); }
        public ICommand CommandRightButton { get => (ICommand)GetValue(CommandRightButtonProperty); set => SetValue(CommandRightButtonProperty, value); }
        public string TextRightButton { get => (string)GetValue(TextRightButtonProperty); set => SetValue(TextRightButtonProperty, value); }
        public bool IsVisibleRightButton { get => (bool)GetValue(IsVisibleRightButtonProperty); set => SetValue(IsVisibleRightButtonProperty, value); }
        public bool IsEnabledRightButton { get => (bool)GetValue(IsEnabledRightButtonProperty); set => SetValue(IsEnabledRightButtonProperty, value); }
    }
}
