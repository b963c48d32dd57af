/*
 * Builds the Android bar in code as a one-row grid: a content-sized left button, a title taking
 * the remaining width, and a content-sized right button. Every child binds to properties of the
 * control itself, so commands, texts and visibility come from whatever the owner sets on it,
 * independent of its BindingContext.
 */
using Xamarin.Forms;

namespace VellaTix.Sdk.XF.Controls
{
    /// <summary>
    /// The Android form of the modal page bar, laid out in code: the left button, the title, the
    /// right button.
    /// </summary>
    public class NavigationBarControlAndroid : BaseNavigationBarControl
    {
        public NavigationBarControlAndroid()
        {
            ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });
            ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });
            ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });

            var leftButton = new Button { BackgroundColor = Color.Transparent };
            leftButton.SetBinding(Button.CommandProperty, new Binding(nameof(CommandLeftButton), source: this));
            leftButton.SetBinding(Button.TextProperty, new Binding(nameof(TextLeftButton), source: this));
            leftButton.SetBinding(IsVisibleProperty, new Binding(nameof(IsVisibleLeftButton), source: this));
            // Only the left button takes the IconFont resource font, and only when that resource
            // exists. The right button keeps the default font.
            if (Application.Current?.Resources != null && Application.Current.Resources.TryGetValue("IconFont", out var fontFamily))
            {
                leftButton.FontFamily = fontFamily.ToString();
            }
            Children.Add(leftButton, 0, 0);

            var title = new Label { VerticalTextAlignment = TextAlignment.Center };
            title.SetBinding(Label.TextProperty, new Binding(nameof(TextTitle), source: this));
            Children.Add(title, 1, 0);

            var rightButton = new Button { BackgroundColor = Color.Transparent };
            rightButton.SetBinding(Button.CommandProperty, new Binding(nameof(CommandRightButton), source: this));
            rightButton.SetBinding(Button.TextProperty, new Binding(nameof(TextRightButton), source: this));
            rightButton.SetBinding(IsVisibleProperty, new Binding(nameof(IsVisibleRightButton), source: this));
            // Only the right button has a bound enabled state. The left one is disabled only
            // through its command's CanExecute.
            rightButton.SetBinding(IsEnabledProperty, new Binding(nameof(IsEnabledRightButton), source: this));
            Children.Add(rightButton, 2, 0);
        }
    }
}
