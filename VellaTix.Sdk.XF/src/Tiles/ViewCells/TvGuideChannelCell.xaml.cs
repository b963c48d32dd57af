/*
 * Code-behind for a Xamarin.Forms content view whose layout is defined in its paired XAML.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace VellaTix.Sdk.XF.Tiles.ViewCells
{
    public partial class TvGuideChannelCell : ContentView
    {
        public TvGuideChannelCell()
        {
            // Builds the view from that XAML; named child elements exist only after this call.
            InitializeComponent();
        }
    }
}
