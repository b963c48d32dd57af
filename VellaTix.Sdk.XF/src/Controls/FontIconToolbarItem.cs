/*
 * A ToolbarItem whose IconImageSource is rebuilt from Glyph each time Glyph changes. Each new
 * image uses the IconFont family from the application resources when that key exists.
 */
using Xamarin.Forms;

namespace VellaTix.Sdk.XF.Controls
{
    /// <summary>
    /// A toolbar item whose icon is a glyph of the app icon font.
    /// </summary>
    public class FontIconToolbarItem : ToolbarItem
    {
        public static readonly BindableProperty GlyphProperty = BindableProperty.Create(nameof(Glyph), typeof(string), typeof(FontIconToolbarItem), null, propertyChanged: OnGlyphChanged);

        public string Glyph { get => (string)GetValue(GlyphProperty); set => SetValue(GlyphProperty, value); }

        private static void OnGlyphChanged(BindableObject bindable, object oldValue, object newValue)
        {
            var item = (FontIconToolbarItem)bindable;
            // A fresh image at size 24 is made on every change. A null glyph still produces an
            // image source rather than clearing the icon.
            var source = new FontImageSource { Glyph = (string)newValue, Size = 24 };
            // Read at every change, so a resource that is present then is applied, and a missing
            // one leaves the default font.
            if (Application.Current?.Resources != null && Application.Current.Resources.TryGetValue("IconFont", out var fontFamily))
            {
                source.FontFamily = fontFamily.ToString();
            }
            item.IconImageSource = source;
        }
    }
}
