/*
 * Defines a cell whose XAML layout loads in the InitializeCell override rather than in its empty
 * constructor.
 */
using VellaTix.Sdk.Abstractions.LiveData;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace VellaTix.Sdk.XF.Tiles.RealmViewCells
{
    public partial class RecordingCell : DordenorGridViewControl.FastCell
    {
        public RecordingCell()
        {
        }

        protected override void InitializeCell()
        {
            // Builds the cell's views from its paired XAML markup.
            InitializeComponent();
        }
    }
}
