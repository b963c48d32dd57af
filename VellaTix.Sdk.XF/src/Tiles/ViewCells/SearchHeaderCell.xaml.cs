/*
 * A FastCell subclass whose whole layout is loaded from its companion XAML.
 */
using VellaTix.Sdk.XF.DordenorGridViewControl;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace VellaTix.Sdk.XF.Tiles.ViewCells
{
    public partial class SearchHeaderCell : FastCell
    {
        protected override void InitializeCell ()
        {
            // Builds the view tree declared in the XAML, so this cell shows nothing without it.
            InitializeComponent ();
        }
    }
}
