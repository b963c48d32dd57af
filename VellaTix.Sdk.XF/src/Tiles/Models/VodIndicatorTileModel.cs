/*
 * Tile model for an indicator cell that renders across the full span by default;
 * RenderItemOnFullSpan raises a property change only when its value actually changes.
 */
using VellaTix.Sdk.XF.Extensions;
using VellaTix.Sdk.XF.DordenorGridViewControl;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace VellaTix.Sdk.XF.Tiles.Models
{
	public class VodIndicatorTileModel : TalladexListTileModel, IIGVFullSpanItem
	{
		private bool _renderItemOnFullSpan = true;

		public VodIndicatorTileModel()
		{
			MobileLayoutKind = "indicator-cell";
			// The width is read once, at construction, from the application resource
			// ScreenWidthDIuWithDoubleContentMargin.
			TileWidth = Application.Current.Resources.TryGetResource<double>("ScreenWidthDIuWithDoubleContentMargin");
		}

		public bool RenderItemOnFullSpan
		{
			get => _renderItemOnFullSpan;
			set
			{
				if (_renderItemOnFullSpan == value)
					return;

				_renderItemOnFullSpan = value;

				OnPropertyChanged(nameof(RenderItemOnFullSpan));
			}
		}
	}
}
