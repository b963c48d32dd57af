/*
 * Gives the partial AssetCell a public parameterless constructor that adds no setup of its own.
 */
namespace VellaTix.Sdk.XF.Tiles.ViewCells
{
	using Xamarin.Forms;
	using VellaTix.Sdk.XF.Tiles.Models;
	using VellaTix.Sdk.XF.DordenorGridViewControl;

    public partial class AssetCell : FastCell
	{
		public AssetCell()
		{
		}
	}
}
