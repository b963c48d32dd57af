/*
 * Cell type for a grid view whose only behavior is loading its compiled XAML layout when
 * FastCell's InitializeCell override runs.
 */
using VellaTix.Sdk.Abstractions.LiveData;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace VellaTix.Sdk.XF.Tiles.RealmViewCells
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class AssetPosterSmall : DordenorGridViewControl.FastCell
    {
        protected override void InitializeCell()
        {
            // Builds the visual tree from the paired XAML file.
            this.InitializeComponent();
        }
    }
}
