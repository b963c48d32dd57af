/*
 * Holds a search header's text for a tile that spans the full grid width by default. Each property
 * raises a change notification only when its stored value differs.
 */
using VellaTix.Sdk.Abstractions.Models;
using VellaTix.Sdk.XF.DordenorGridViewControl;

namespace VellaTix.Sdk.XF.Tiles.Models
{
    public class SearchHeaderTileModel : BaseTileModel, IIGVFullSpanItem
    {
        private string _headerText;

        public string HeaderText
        {
            get => _headerText;
            set
            {
                // string.Equals is ordinal and treats two nulls as equal, so assigning null again
                // raises nothing.
                if (string.Equals(_headerText, value))
                {
                    return;
                }

                _headerText = value;
                RaisePropertyChanged(nameof(HeaderText));
            }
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
