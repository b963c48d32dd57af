using Xamarin.Forms;

namespace VellaTix.Sdk.XF.Controls
{
    /// <summary>
    /// A glyph of the Material icon font.
    /// </summary>
    public class MaterialIcons : Label
    {
    }
}
