/*
 * Holds bindable state for a filters tile: a VodsModel instance and a full-span rendering flag
 * that defaults to true. Each setter raises a change notification only when the assigned value
 * differs from the stored one.
 */
using VellaTix.Sdk.Abstractions.Models;
using VellaTix.Sdk.XF.DordenorGridViewControl;
using VellaTix.Sdk.XF.Models;

namespace VellaTix.Sdk.XF.Tiles.Models
{
    public class FiltersTileModel : BaseTileModel, IIGVFullSpanItem
    {
        private VodsModel model;
        private bool renderItemOnFullSpan = true;

        public bool RenderItemOnFullSpan
        {
            get => renderItemOnFullSpan;
            set
            {
                if (renderItemOnFullSpan == value) return;
                renderItemOnFullSpan = value;
                RaisePropertyChanged(nameof(RenderItemOnFullSpan));
            }
        }

        public VodsModel Model
        {
            get => model;
            set
            {
                // Static object.Equals handles nulls and any equality override on VodsModel, so
                // assigning an equal model is ignored.
                if (Equals(model, value)) return;
                model = value;
                RaisePropertyChanged(nameof(Model));
            }
        }
    }
}
