/*
 * A FastCell subclass whose cell initialization step loads the layout declared in its paired XAML
 * file.
 */
using VellaTix.Sdk.XF.DordenorGridViewControl;

namespace VellaTix.Sdk.XF.Tiles.ViewCells
{
    public partial class TvGuideOnPlayerChannelCell : FastCell
    {
        protected override void InitializeCell ()
        {
            InitializeComponent ();
        }
    }
}
