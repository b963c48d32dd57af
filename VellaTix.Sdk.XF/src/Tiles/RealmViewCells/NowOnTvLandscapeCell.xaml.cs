/*
 * A list cell whose setup hook builds its layout from XAML.
 */
namespace VellaTix.Sdk.XF.Tiles.RealmViewCells
{
    public partial class NowOnTvLandscapeCell : VellaTix.Sdk.XF.DordenorGridViewControl.FastCell
    {
        protected override void InitializeCell()
        {
            // Creates the controls declared in this cell's paired XAML markup.
            InitializeComponent();
        }
    }
}
