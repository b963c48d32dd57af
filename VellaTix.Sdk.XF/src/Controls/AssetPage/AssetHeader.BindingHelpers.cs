using VellaTix.Sdk.XF.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace VellaTix.Sdk.XF.Controls.AssetPage
{
    /// <summary>
    /// HeaderAsset control
    /// </summary>
    [XamlFilePath("Controls/AssetPage/AssetHeader.xaml")]
    public partial class AssetHeader : StackLayout
    {
        /// <summary>
        /// Return view-model
        /// </summary>
        /// <param name="viewModel">View-model</param>
        /// <returns>View-model</returns>
        private static object BindViewModel(BaseAssetViewModel viewModel) => viewModel;
        /// <summary>
        /// Return asset model
        /// </summary>
        /// <param name="viewModel">ViewModel</param>
        /// <returns>Model</returns>
        private static object ToModel(BaseAssetViewModel viewModel) => viewModel.Model;
        /// <summary>
        /// Return asset info
        /// </summary>
        /// <param name="viewModel">ViewModel</param>
        /// <returns>Asset info</returns>
        private static object ToAsset(BaseAssetViewModel viewModel) => viewModel.Model.CurrentAsset;
    }
}
