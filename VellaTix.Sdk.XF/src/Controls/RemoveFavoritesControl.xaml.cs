/*
 * Grid-based control whose children are declared in its paired XAML.
 */
using Xamarin.Forms;

namespace VellaTix.Sdk.XF.Controls
{
    public partial class RemoveFavoritesControl : Grid
    {
        public RemoveFavoritesControl()
        {
            // Loads the XAML-declared content into this grid.
            InitializeComponent();
        }
    }
}
