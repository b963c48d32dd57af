/*
 * Cell with no behaviour of its own: InitializeCell only builds its generated layout through
 * InitializeComponent.
 */
using Xamarin.Forms;
using VellaTix.Sdk.XF.DordenorGridViewControl;

namespace VellaTix.Sdk.XF.Tiles.ViewCells
{
    public partial class EmptyCell : FastCell
    {
        protected override void InitializeCell()
        {
            InitializeComponent();
        }
    }
}
