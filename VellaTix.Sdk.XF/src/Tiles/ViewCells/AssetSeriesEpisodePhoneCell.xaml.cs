using Xamarin.Forms.Xaml;

namespace VellaTix.Sdk.XF.Tiles.ViewCells
{
    /// <summary>
    /// Cell used to display an asset series episode on a phone.
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class AssetSeriesEpisodePhoneCell
    {
        /// <summary>
        /// Fully initialises the view.
        /// </summary>
        public AssetSeriesEpisodePhoneCell()
        {
            // Builds the compiled XAML layout; its bindings expect an AssetLiveData binding
            // context.
            InitializeComponent();
        }
    }
}
