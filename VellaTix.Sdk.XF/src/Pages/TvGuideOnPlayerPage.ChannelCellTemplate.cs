/*
 * Supplies the TV guide page with a data template that produces channel cells.
 */
using VellaTix.Sdk.XF.Tiles.ViewCells;
using Xamarin.Forms;

namespace VellaTix.Sdk.XF.Pages
{
	public partial class TvGuideOnPlayerPage
	{
		/// <summary>
		/// The lambda runs on each instantiation, so every row gets its own cell.
		/// </summary>
		private static DataTemplate CreateChannelCellTemplate() =>
			new DataTemplate(() => new TvGuideOnPlayerChannelCell());
	}
}
