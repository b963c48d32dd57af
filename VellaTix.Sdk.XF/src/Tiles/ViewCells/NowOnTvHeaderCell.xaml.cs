/*
 * Header grid cell whose layout comes entirely from its paired XAML markup.
 */
namespace VellaTix.Sdk.XF.Tiles.ViewCells
{
    public partial class NowOnTvHeaderCell : DordenorGridViewControl.FastCell
    {
        protected override void InitializeCell()
        {
            InitializeComponent();
        }
    }
}
