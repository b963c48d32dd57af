/*
 * A Frame-based Xamarin.Forms control with build-compiled XAML that exposes one bindable
 * AssetLiveData Model, null by default.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using VellaTix.Sdk.Abstractions.LiveData;
using VellaTix.Sdk.Portable;

namespace VellaTix.Sdk.XF.Controls
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class TvGuideHourAssetControl : Frame
	{
		public TvGuideHourAssetControl()
		{
			InitializeComponent();
		}

		public AssetLiveData Model
		{
			get => (AssetLiveData)GetValue(ModelProperty);
			set => SetValue(ModelProperty, value);
		}

		/// <summary>
		/// The Model property reads and writes only this store, so bindings and SetValue calls
		/// change the same value; the default binding mode is one-way.
		/// </summary>
		public static readonly BindableProperty ModelProperty =
			BindableProperty.Create(nameof(Model), typeof(AssetLiveData), typeof(TvGuideHourAssetControl), null, BindingMode.OneWay);
	}
}
