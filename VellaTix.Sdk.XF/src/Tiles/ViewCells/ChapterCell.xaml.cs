/*
 * A grid view cell whose visual content is defined in its paired XAML markup.
 */
using Xamarin.Forms;
using VellaTix.Sdk.XF.DordenorGridViewControl;
using VellaTix.Sdk.XF.Models;

namespace VellaTix.Sdk.XF.Tiles.ViewCells
{
    public partial class ChapterCell : VellaTix.Sdk.XF.DordenorGridViewControl.FastCell
    {
        protected override void InitializeCell ()
        {
            // Builds the XAML-defined views whenever the cell is initialized.
            InitializeComponent ();
        }
    }
}
