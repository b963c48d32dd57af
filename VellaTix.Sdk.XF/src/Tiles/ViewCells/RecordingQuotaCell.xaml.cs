/*
 * A FastCell whose content is defined in its paired XAML markup.
 */
using VellaTix.Sdk.XF.Controls;
using VellaTix.Sdk.XF.DordenorGridViewControl;

namespace VellaTix.Sdk.XF.Tiles.ViewCells
{
    public partial class RecordingQuotaCell : FastCell
    {
        protected override void InitializeCell()
        {
            // Builds the views declared in this cell's XAML.
            InitializeComponent();
        }
    }
}
