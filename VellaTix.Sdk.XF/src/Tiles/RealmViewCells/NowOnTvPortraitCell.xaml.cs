/*
 * Grid cell whose layout comes from compiled XAML; it builds that layout in InitializeCell and
 * leaves binding-context updates to FastCell.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using VellaTix.Sdk.XF.Controls;
using VellaTix.Sdk.XF.XamlInjector;
using VellaTix.Sdk.XF.DordenorGridViewControl;
using FFImageLoading.Forms;

namespace VellaTix.Sdk.XF.Tiles.RealmViewCells
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class NowOnTvPortraitCell : FastCell
	{
		protected override void InitializeCell()
		{
			// Loads the compiled XAML, creating the cell's child views.
			InitializeComponent();
		}

		public override void OnBindingContextUpdated(bool isNewBindingContext)
		{
			// Only forwards to the base handling; no cell-specific work.
			base.OnBindingContextUpdated(isNewBindingContext);
		}
	}
}
