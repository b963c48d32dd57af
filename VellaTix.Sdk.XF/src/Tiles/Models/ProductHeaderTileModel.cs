/*
 * Wraps a ProductHeaderModel as a tile whose RenderItemOnFullSpan flag starts true, with both
 * properties calling OnPropertyChanged only when the assigned value differs from the stored one.
 */
using VellaTix.Sdk.Abstractions;
using VellaTix.Sdk.Abstractions.Models;
using VellaTix.Sdk.XF.Models;

namespace VellaTix.Sdk.XF.Tiles.Models
{
    public class ProductHeaderTileModel: BaseModel, IIGVFullSpanItem
    {
        private ProductHeaderModel _model;
        private bool _renderItemOnFullSpam = true;

        public ProductHeaderTileModel()
        {
            Model = new ProductHeaderModel();
        }

        public ProductHeaderModel Model
        {
            get => _model;
            set
            {
                // Static object.Equals tolerates null on either side and defers to the model's own
                // Equals, so assigning an equal model raises no notification.
                if (Equals(_model, value)) 
                    return;
                _model = value;
                OnPropertyChanged();
            }
        }

        public bool RenderItemOnFullSpan
        {
            get => _renderItemOnFullSpam;
            set
            {
                if (_renderItemOnFullSpam == value)
                {
                    return;
                }
                _renderItemOnFullSpam = value;
                OnPropertyChanged();
            }
        }
    }
}
