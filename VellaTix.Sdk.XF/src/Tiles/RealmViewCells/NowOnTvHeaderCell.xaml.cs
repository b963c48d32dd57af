/*
 * Header cell whose visual layout is defined in its companion XAML markup.
 */
using Xamarin.Forms.Xaml;
using Xamarin.Forms;
using VellaTix.Sdk.XF.DordenorGridViewControl;
using VellaTix.Sdk.XF.Controls;
using VellaTix.Sdk.XF.Tiles.Models;
using VellaTix.Sdk.Abstractions.LiveData;

namespace VellaTix.Sdk.XF.Tiles.RealmViewCells
{
	public partial class NowOnTvHeaderCell : FastCell
	{
		protected override void InitializeCell()
		{
			// The XAML-generated InitializeComponent builds the cell's views here, so without it
			// the cell shows nothing.
			InitializeComponent();
		}
	}
}
