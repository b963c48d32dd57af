/*
 * Cell that loads its XAML layout in InitializeCell and exposes its banner gallery as the nested
 * grid view.
 */
using VellaTix.Sdk.XF.DordenorGridViewControl;
using Xamarin.Forms;

namespace VellaTix.Sdk.XF.Tiles.ViewCells
{
	public partial class BannerListCarouselCell : FastCell
	{
		protected override void InitializeCell()
		{
			InitializeComponent();
			// Must follow InitializeComponent, which creates BannersGallery.
			NestedGridView = BannersGallery;
		}
	}
}
