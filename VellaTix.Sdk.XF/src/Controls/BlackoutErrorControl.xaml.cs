/*
 * Grid control whose content is defined in its paired XAML markup.
 */
using Xamarin.CommunityToolkit.UI.Views;
using Xamarin.Forms;

namespace VellaTix.Sdk.XF.Controls
{
    public partial class BlackoutErrorControl : Grid
    {
        public BlackoutErrorControl()
        {
            // Loads that markup into this grid, creating its child elements.
            InitializeComponent();
        }
    }
}
