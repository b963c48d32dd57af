using Xamarin.Forms;
using Xamarin.Forms.PlatformConfiguration;
using Xamarin.Forms.PlatformConfiguration.AndroidSpecific;
using Xamarin.Forms.Xaml;

namespace VellaTix.Sdk.XF.Controls.AssetPage
{
	public partial class AssetHeader : StackLayout
	{
		public AssetHeader()
		{
			InitializeComponent();
		}

		/// <summary>
		/// The buy button takes the purchase command once the page's model is there (the command's
		/// CanExecute reads it), as the other version's AssetHeader.cs hands it on.
		/// </summary>
		protected override void OnBindingContextChanged()
		{
			base.OnBindingContextChanged();
			if (BindingContext is ViewModels.BaseAssetViewModel viewModel && BuyButton.Command == null)
			{
				BuyButton.CommandParameter = viewModel.Model;
				BuyButton.SetBinding(Xamarin.Forms.Button.CommandProperty, new MarkupExtensions.CommandBindingExtension { Path = "AssetProductPurchaseCommand" }.ProvideValue(null));
			}
		}
	}
}
