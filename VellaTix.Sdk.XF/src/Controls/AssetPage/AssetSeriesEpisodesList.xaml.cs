using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace VellaTix.Sdk.XF.Controls.AssetPage
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class AssetSeriesEpisodesList : Grid
	{
		public AssetSeriesEpisodesList()
		{
			InitializeComponent();
		}

		private void CustomLabel_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
		{
			if (e.PropertyName == Label.TextProperty.PropertyName) // Workaround for counter and other dynamically populated labels (if text is longer than 1 line the label is cut until re-rendered)
			{
				if(sender is CustomLabel label)
				{
					// Hiding now and re-showing later forces a re-layout.
					label.IsVisible = false;

					// Posting the re-show to the main thread's queue lets the label drop out of
					// layout first, so it is measured again with the new text instead of keeping a
					// stale size.
					Device.BeginInvokeOnMainThread(() =>
					{
						if(label != null) label.IsVisible = true;
					});
				}
			}
		}
	}
}
