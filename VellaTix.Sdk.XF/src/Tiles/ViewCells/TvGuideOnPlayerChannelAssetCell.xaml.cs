/*
 * Code-behind for a XAML list cell that builds its layout when the base cell asks.
 */
using System.CodeDom.Compiler;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace VellaTix.Sdk.XF.Tiles.ViewCells
{
	public partial class TvGuideOnPlayerChannelAssetCell : DordenorGridViewControl.FastCell
	{
		protected override void InitializeCell()
		{
			// Creates the controls declared in the matching XAML file.
			InitializeComponent();
		}
	}
}
