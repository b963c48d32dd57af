using Xamarin.Forms;

namespace VellaTix.Sdk.XF.Controls
{
    /// <summary>
    /// An entry whose placeholder floats above the text, in FloatingColor once text is typed and
    /// EmptyPlaceholderColor before.
    /// </summary>
    public class FloatingEntry : Entry
    {
        public static readonly BindableProperty FloatingColorProperty = BindableProperty.Create(nameof(FloatingColor), typeof(Color), typeof(FloatingEntry), Color.Default);
        public static readonly BindableProperty EmptyPlaceholderColorProperty = BindableProperty.Create(nameof(EmptyPlaceholderColor), typeof(Color), typeof(FloatingEntry), Color.Default);

        public Color FloatingColor { get => (Color)GetValue(FloatingColorProperty); set => SetValue(FloatingColorProperty, value); }
        public Color EmptyPlaceholderColor { get => (Color)GetValue(EmptyPlaceholderColorProperty); set => SetValue(EmptyPlaceholderColorProperty, value); }
    }
}
