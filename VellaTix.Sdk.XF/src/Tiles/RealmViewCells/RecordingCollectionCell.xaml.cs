/*
 * A compiled-XAML list cell that builds its layout in the FastCell InitializeCell override, not in
 * its constructor.
 */
using VellaTix.Sdk.Abstractions.LiveData;
using VellaTix.Sdk.XF.DordenorGridViewControl;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace VellaTix.Sdk.XF.Tiles.RealmViewCells
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class RecordingCollectionCell : FastCell
    {
        protected override void InitializeCell()
        {
            InitializeComponent();
        }
        /// <summary>
        /// Left empty because InitializeComponent runs only inside InitializeCell.
        /// </summary>
        public RecordingCollectionCell()
        {
        }
    }
}
