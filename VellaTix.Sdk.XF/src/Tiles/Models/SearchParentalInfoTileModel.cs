/*
 * Carries only a full-span flag for a parental-information search tile, starting true, with a
 * setter that skips unchanged values and otherwise calls RaisePropertyChanged.
 */
using VellaTix.Sdk.Abstractions;
using VellaTix.Sdk.Abstractions.Models;

namespace VellaTix.Sdk.XF.Tiles.Models
{
    public class SearchParentalInfoTileModel : BaseModel, IIGVFullSpanItem
    {
        private bool renderItemOnFullSpan = true;

        public bool RenderItemOnFullSpan
        {
            get => renderItemOnFullSpan;
            set
            {
                if (renderItemOnFullSpan == value)
                {
                    return;
                }
                renderItemOnFullSpan = value;
                RaisePropertyChanged(nameof(RenderItemOnFullSpan));
            }
        }
    }
}
