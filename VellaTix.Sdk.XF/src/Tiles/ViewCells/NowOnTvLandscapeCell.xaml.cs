/*
 * Grid cell that builds its XAML-declared layout in the InitializeCell override.
 */
namespace VellaTix.Sdk.XF.Tiles.ViewCells;

public partial class NowOnTvLandscapeCell : DordenorGridViewControl.FastCell
{
    protected override void InitializeCell()
    {
        InitializeComponent();
    }
}
