/*
 * Models an indicator cell tile that spans the full grid width unless told otherwise.
 * RenderItemOnFullSpan raises a change notification only when its value actually changes.
 */
using VellaTix.Sdk.Abstractions.Models;
using VellaTix.Sdk.XF.Extensions;
using VellaTix.Sdk.XF.DordenorGridViewControl;
using Xamarin.Forms;

namespace VellaTix.Sdk.XF.Tiles.Models
{
    public class IndicatorTileModel : BaseTileModel, IIGVFullSpanItem
    {
        public IndicatorTileModel()
        {
            MobileLayoutKind = "indicator-cell";
            // Reads Application.Current, so build this only after the Forms application exists.
            TileWidth = Application.Current.Resources.TryGetResource<double>("ScreenWidthDIuWithDoubleContentMargin");
        }

        private bool _renderItemOnFullSpan = true;
        public bool RenderItemOnFullSpan
        {
            get => _renderItemOnFullSpan;
            set
            {
                if (_renderItemOnFullSpan == value)
                {
                    return;
                }

                _renderItemOnFullSpan = value;
                RaisePropertyChanged(nameof(RenderItemOnFullSpan));
            }
        }
    }
}
